-- Reference data for a new cyvatix.db3: the USDA standard reference food groups, the four
-- nutrition definitions the program reads, and a few foods with their values per 100 g.
-- Tables as Repository creates them: type name + "s", key <TypeName>Id.
BEGIN;
CREATE TABLE FoodGroups (FoodGroupId INTEGER PRIMARY KEY, Description TEXT);
CREATE TABLE NutritionDefinitions (NutritionDefinitionId INTEGER PRIMARY KEY, Unit TEXT, TagName TEXT, Description TEXT, SortOrder INTEGER NOT NULL);
CREATE TABLE FoodDescriptions (FoodDescriptionId INTEGER PRIMARY KEY, FoodGroupId INTEGER, LongDescription TEXT, ShortDescription TEXT, CommercialName TEXT, Manufacturer TEXT, ShelfLife INTEGER, ExpirationAfterOpening INTEGER, Protein FLOAT, Carbohydrates FLOAT, Fat FLOAT);
CREATE TABLE NutritionalValues (NutritionalValueId INTEGER PRIMARY KEY, FoodDescriptionId INTEGER NOT NULL, NutritionDefinitionId INTEGER NOT NULL, Value FLOAT NOT NULL);

INSERT INTO FoodGroups VALUES
 (1, 'Dairy and Egg Products'), (2, 'Spices and Herbs'), (3, 'Baby Foods'), (4, 'Fats and Oils'),
 (5, 'Poultry Products'), (6, 'Soups, Sauces, and Gravies'), (7, 'Sausages and Luncheon Meats'),
 (8, 'Breakfast Cereals'), (9, 'Fruits and Fruit Juices'), (10, 'Pork Products'),
 (11, 'Vegetables and Vegetable Products'), (12, 'Nut and Seed Products'), (13, 'Beef Products'),
 (14, 'Beverages'), (15, 'Finfish and Shellfish Products'), (16, 'Legumes and Legume Products'),
 (17, 'Lamb, Veal, and Game Products'), (18, 'Baked Products'), (19, 'Sweets'),
 (20, 'Cereal Grains and Pasta'), (21, 'Fast Foods'), (22, 'Meals, Entrees, and Sidedishes'),
 (25, 'Snacks'), (35, 'Ethnic Foods'), (36, 'Restaurant Foods');

INSERT INTO NutritionDefinitions VALUES
 (203, 'g', 'PROCNT', 'Protein', 600), (204, 'g', 'FAT', 'Total lipid (fat)', 800),
 (205, 'g', 'CHOCDF', 'Carbohydrate, by difference', 1100), (208, 'kcal', 'ENERC_KCAL', 'Energy', 300);

INSERT INTO FoodDescriptions (FoodDescriptionId, FoodGroupId, LongDescription, ShortDescription, Protein, Carbohydrates, Fat) VALUES
 (1001, 1, 'Butter, salted', 'BUTTER,WITH SALT', 0.85, 0.06, 81.11),
 (1005, 1, 'Cheese, brick', 'CHEESE,BRICK', 23.24, 2.79, 29.68),
 (1011, 1, 'Cheese, colby', 'CHEESE,COLBY', 23.76, 2.57, 32.11),
 (1077, 1, 'Milk, whole, 3.25% milkfat, with added vitamin D', 'MILK,WHL,3.25% MILKFAT,W/ ADDED VITAMIN D', 3.15, 4.80, 3.25),
 (1123, 1, 'Egg, whole, raw, fresh', 'EGG,WHL,RAW,FRSH', 12.56, 0.72, 9.51),
 (11124, 11, 'Carrots, raw', 'CARROTS,RAW', 0.93, 9.58, 0.24),
 (19335, 19, 'Sugars, granulated', 'SUGARS,GRANULATED', 0.0, 99.98, 0.0),
 (20081, 20, 'Wheat flour, white, all-purpose, enriched, bleached', 'WHEAT FLR,WHITE,ALL-PURPOSE,ENR,BLEACHED', 10.33, 76.31, 0.98);

INSERT INTO NutritionalValues (FoodDescriptionId, NutritionDefinitionId, Value)
 SELECT FoodDescriptionId, 203, Protein FROM FoodDescriptions UNION ALL
 SELECT FoodDescriptionId, 204, Fat FROM FoodDescriptions UNION ALL
 SELECT FoodDescriptionId, 205, Carbohydrates FROM FoodDescriptions;
INSERT INTO NutritionalValues (FoodDescriptionId, NutritionDefinitionId, Value) VALUES
 (1001, 208, 717), (1005, 208, 371), (1011, 208, 394), (1077, 208, 61), (1123, 208, 143),
 (11124, 208, 41), (19335, 208, 387), (20081, 208, 364);
COMMIT;
