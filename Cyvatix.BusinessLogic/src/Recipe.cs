/*
 * Wraps a stored recipe row together with its steps, tags, ingredient mappings, picture and
 * per-user ratings. Each of these is loaded lazily from Settings.Repo on first access, and Save
 * writes all pending edits back. Scalar properties write straight into the row and set a modified
 * flag. Collection properties hold editable copies that Save compares with cached database rows
 * (steps by position, tags by title) or rewrites in full (ingredient mappings). Cook consumes
 * matching stored food items and turns the recipe into a new ingredient and food item.
 * ListByCriteria fetches rows by meal tag, drops recipes that match no keyword, scores the rest
 * and sorts them by descending score.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cyvatix.BusinessLogic;

using Cyvatix.Database;
using Criteria = Cyvatix.BusinessLogic.Criteria;
using FoodItem = Cyvatix.BusinessLogic.FoodItem;

namespace Cyvatix.BusinessLogic
{
    /// <summary>
    /// A recipe as an editable object over one RecipeRow. Each related collection stays null until
    /// first read, and Save only touches the collections that were read or assigned.
    /// </summary>
    public class Recipe
    {
        /// <summary>
        /// Backing store for Title, Difficulty, PreparationTime, Servings, AverageRating and
        /// PictureId. A RecipeRowId of 0 means the row has not been stored yet.
        /// </summary>
        private RecipeRow row;

        /// <summary>
        /// Editable step texts. Null means not loaded yet, and Save then leaves the stored steps
        /// alone.
        /// </summary>
        private List<string> directions = null;
        
        /// <summary>
        /// Set by the scalar setters and by Rate. Save updates an existing row only when this is
        /// true, but always adds a row whose id is 0.
        /// </summary>
        private bool modified = true;
        /// <summary>
        /// Ingredient to quantity, as read from the mapping rows. Save deletes all mappings and
        /// writes these again whenever this is non-null.
        /// </summary>
        private IDictionary<Ingredient, double> ingredients = null;
        
        /// <summary>
        /// Stored step rows in sort order. Index i corresponds to directions[i] when Save compares
        /// the two lists.
        /// </summary>
        private List<RecipeStep> cachedSteps = null;

        /// <summary>
        /// Created on first access to Ratings, or by Delete.
        /// </summary>
        private RatingDictionary ratings = null;

        /// <summary>
        /// Stored tag rows. Save compares their titles with the tags list to decide which rows to
        /// delete and which to add.
        /// </summary>
        private List<RecipeTag> cachedTags = null;

        /// <summary>
        /// Editable category titles. Null means not loaded yet.
        /// </summary>
        private IList<String> tags = null;

        /// <summary>
        /// Loaded by the Picture getter or created by its setter. Written to the repository only
        /// when pictureModified is set.
        /// </summary>
        private Picture picture = null;
        private bool pictureModified = false;

        /// <summary>
        /// Scratch score used only by the static search helpers. ListByCriteria's filter step
        /// resets it to 0, and the later steps add to it.
        /// </summary>
        private int searchPriority = 0;


        /// <summary>
        /// Wraps a row that was read from the repository, so nothing counts as modified yet.
        /// </summary>
        private Recipe(RecipeRow row)
        {
            this.row = row;
            this.modified = false;
        }

        /// <summary>
        /// Starts an unsaved recipe with a title. Save will insert it because its row id is 0.
        /// </summary>
        public Recipe(string title)
        {
            this.row = new RecipeRow();
            this.row.Title = title;
            this.modified = true;
        }

        /// <summary>
        /// Starts an empty, unsaved recipe. Modified is false, but Save still inserts the row
        /// because its id is 0.
        /// </summary>
        public Recipe()
        {
            row = new RecipeRow();
            this.modified = false;
        }

        public String Title
        {
            get { return this.row.Title; }
            set
            {
                this.modified = true;
                this.row.Title = value;
            }
        }

        internal long Id
        {
            get { return this.row.RecipeRowId; }
        }

        /// <summary>
        /// Loaded on the first get. An unsaved recipe (id 0) starts with an empty dictionary and no
        /// query. Each mapping row becomes a new Ingredient built from its food id, paired with the
        /// stored quantity.
        /// </summary>
        public IDictionary<Ingredient, double> Ingredients
        {
            get
            {
                if (this.ingredients == null)
                {
                    this.ingredients = new Dictionary<Ingredient, double>();

                    if (this.row.RecipeRowId != 0)
                    {
                        IEnumerable<RecipeFoodMapping> result = Settings.Repo.Where<RecipeFoodMapping>("RecipeId = @0", this.row.RecipeRowId);

                        foreach (RecipeFoodMapping ingredient in result)
                            this.ingredients.Add(new Ingredient(ingredient.FoodDescriptionId), ingredient.Quantity);
                    }
                }

                return this.ingredients;
            }
            // Replaces the whole dictionary. The next Save deletes the stored mappings and writes
            // this one.
            set
            {
                this.ingredients = value;
            }
        }

        /// <summary>
        /// Empties the loaded dictionary and deletes the stored mapping rows at once, without
        /// waiting for Save.
        /// </summary>
        public void ClearIngredients()
        {
            this.ingredients.Clear();
            Settings.Repo.DeleteWhere<RecipeFoodMapping>("RecipeId = @0", this.row.RecipeRowId);
        }

        /// <summary>
        /// Reloads the category titles from the stored tag rows and drops any unsaved edits to
        /// Categories.
        /// </summary>
        public void UpdateCategories()
        {
            this.tags.Clear();

            LoadCachedTags();
            this.tags = new List<String>();

            foreach (RecipeTag rt in this.cachedTags)
                this.tags.Add(rt.Title);
        }

        /// <summary>
        /// Refills cachedSteps from the repository, ordered by sortorder so that list positions
        /// match step order. An unsaved recipe gets an empty list.
        /// </summary>
        private void LoadSteps()
        {
            this.cachedSteps = new List<RecipeStep>();

            if (this.row.RecipeRowId != 0)
            {
                IEnumerable<RecipeStep> result = Settings.Repo.Where<RecipeStep>("recipeid = @0 order by sortorder", this.row.RecipeRowId);

                foreach (RecipeStep step in result)
                    this.cachedSteps.Add(step);
            }
        }

        /// <summary>
        /// On first read, built from a fresh LoadSteps, one string per stored step. Callers edit
        /// the returned list in place, and Save writes the changes.
        /// </summary>
        public List<String> Directions
        {
            get
            {
                if (this.directions == null)
                {
                    this.directions = new List<string>();

                    LoadSteps();

                    foreach (RecipeStep step in this.cachedSteps)
                        this.directions.Add(step.Directions);
                }

                return this.directions;
            }
            // Assigning a list makes Save compare it with the stored steps by position.
            set
            {
                this.directions = value;
            }
        }

        public double AverageRating
        {
            // A missing stored average reads as 0.
            get { return this.row.AverageRating.GetValueOrDefault(); }
        }

        /// <summary>
        /// Per-person scores, wrapped in a dictionary that records changes until Save.
        /// </summary>
        public IDictionary<Person, double> Ratings
        {
            get
            {
                if (this.ratings == null)
                    this.ratings = new RatingDictionary(this.row.RecipeRowId);
                return this.ratings;
            }
        }

        /// <summary>
        /// Records or replaces this user's score, then recomputes the row's average from all
        /// current scores. Example: stored scores 4 and 2 plus a new 3 gives (4+2+3)/3 = 3.
        /// Re-rating the same user replaces that user's score and leaves the count unchanged.
        /// </summary>
        public void Rate(Person user, double rating)
        {
            this.Ratings.Add(user, rating);

            double total = 0;
            foreach (double r in this.ratings.Values) {
				total += r;
				Console.WriteLine (total);
			}
                
            // The count is normally at least 1 after the Add above. The else branch stores the
            // zero total.
            if(this.ratings.Count != 0)
                this.row.AverageRating = total / this.ratings.Count;
 			else
       		    this.row.AverageRating = total;    
            
            // The new average lives in the row, so it is written by the next Save.
            modified = true;

        }

        /// <summary>
        /// Stored as an int. Reading formats it as a string and parses that back through
        /// Enum.Parse. A numeric string such as "2" yields the enum value 2, even when that value
        /// has no named member.
        /// </summary>
        public Difficulty Difficulty
        {
            get { return (Difficulty)Enum.Parse(typeof(Difficulty), this.row.Difficulty.ToString()); }
            set 
            {
                this.modified = true;
                this.row.Difficulty = (int)value;
            }
        }

        /// <summary>
        /// Stored as ticks. A missing value reads as TimeSpan.Zero.
        /// </summary>
        public TimeSpan PreparationTime
        {
            get
            {
                return TimeSpan.FromTicks(this.row.PreparationTime.GetValueOrDefault());
            }
            set
            {
                this.modified = true;
                this.row.PreparationTime = value.Ticks;
            }
        }

        /// <summary>
        /// Refills cachedTags with this recipe's stored tag rows. An unsaved recipe gets an empty
        /// list.
        /// </summary>
        private void LoadCachedTags()
        {
            this.cachedTags = new List<RecipeTag>();

            if (this.row.RecipeRowId != 0)
            {
                IEnumerable<RecipeTag> result = Settings.Repo.Where<RecipeTag>("RecipeRowId = @0", this.row.RecipeRowId);

                foreach (RecipeTag tag in result)
                    this.cachedTags.Add(tag);
            }
        }

        /// <summary>
        /// On first read, built from a fresh LoadCachedTags. Edits to the returned list, or a new
        /// list set here, are compared with cachedTags by title in Save.
        /// </summary>
        public IList<String> Categories
        {
            get
            {
                if (this.tags == null)
                {
                    LoadCachedTags();
                    this.tags = new List<String>();

                    foreach (RecipeTag rt in this.cachedTags)
                        this.tags.Add(rt.Title);
                }

                return this.tags;
            }
            set
            {
                this.tags = value;
            }
        }

        /// <summary>
        /// A stored PictureId of exactly 0 returns null without a query. Otherwise the picture row
        /// is loaded once. If no row is found, the id is reset to 0 and the recipe is marked
        /// modified, so the next Save clears the reference.
        /// </summary>
        public byte[] Picture
        {
            get
            {
                long? pictureId = this.row.PictureId;
                if (pictureId == 0 && pictureId.HasValue) return null;

                if (this.picture == null) {
                    this.picture = Settings.Repo.SingleWhere<Picture>("PictureId = @0", this.row.PictureId);
                    if(this.picture == null)
                    {
                        this.row.PictureId = 0;
                        this.modified = true;
                        return null;
                    }
                }
                return this.picture.Image;
            }
            // Creates a Picture on first assignment and flags it. Save then inserts it if its id
            // is 0 and updates it otherwise.
            set 
            {
                this.pictureModified = true;

                if (this.picture == null)
                    this.picture = new Picture();

                this.picture.Image = value; 
            }
        }

        public double Servings
        {
            get { return this.row.Servings; }
            set
            {
                this.modified = true;
                this.row.Servings = value;
            }
        }

        /// <summary>
        /// Writes every pending change. The picture goes first so its id is in the row, and the row
        /// goes before the steps, tags and mappings because those take this.row.RecipeRowId.
        /// Collections that were never read or assigned are skipped.
        /// </summary>
        public void Save()
        {
            if (this.pictureModified)
            {
                if (this.picture.PictureId != 0)
                    Settings.Repo.Update <Picture>(this.picture);
                else
                    Settings.Repo.Add<Picture>(this.picture);

                this.pictureModified = false;
                // Copies the picture's id into the row after the add or update, so the row stored
                // below refers to it.
                this.row.PictureId = this.picture.PictureId;
            }

            if (this.row.RecipeRowId == 0)
                Settings.Repo.Add<RecipeRow>(this.row);
            else if (this.modified)
                Settings.Repo.Update<RecipeRow>(this.row);

            // Compares the step texts with the stored steps by position. For example, 3 stored
            // steps and 2 directions: steps 0 and 1 are updated where their text differs, and step
            // 2 is deleted. With 4 directions, step 3 is added with SortOrder 3.
            if (this.directions != null)
            {
                if (this.cachedSteps == null)
                    LoadSteps();

                for (int i = 0; i < this.directions.Count; i++)
                {
                    if (i < this.cachedSteps.Count && this.cachedSteps[i].Directions != this.directions[i])
                    {
                        this.cachedSteps[i].Directions = this.directions[i];
                        Settings.Repo.Update<RecipeStep>(this.cachedSteps[i]);
                    }
                    else if (i >= this.cachedSteps.Count)
                    {
                        RecipeStep newStep = new RecipeStep();
                        newStep.Directions = this.directions[i];
                        newStep.RecipeId = this.row.RecipeRowId;
                        newStep.SortOrder = i;

                        Settings.Repo.Add<RecipeStep>(newStep);
                        this.cachedSteps.Add(newStep);
                    }
                }

                // Any stored steps beyond the new count are deleted, then trimmed from the cache
                // so the cache again matches the stored rows.
                for (int i = this.directions.Count; i < this.cachedSteps.Count; i++)
                    Settings.Repo.Delete<RecipeStep>(this.cachedSteps[i]);

                if (this.directions.Count < this.cachedSteps.Count)
                    this.cachedSteps.RemoveRange(this.directions.Count, this.cachedSteps.Count - this.directions.Count);
            }

            // Compares tags by title. Stored tags whose title is no longer listed are deleted, and
            // titles not yet stored get new rows. A title listed twice that is not yet stored gets
            // two rows.
            if (this.tags != null)
            {
                if (this.cachedTags == null)
                    LoadCachedTags();

                List<RecipeTag> deleteFromList = new List<RecipeTag>();
                List<String> tagsThatAlreadyExist = new List<string>();

                foreach (RecipeTag rt in this.cachedTags)
                {
                    if (!this.tags.Contains(rt.Title))
                    {
                        Settings.Repo.Delete<RecipeTag>(rt);
                        deleteFromList.Add(rt);
                    }
                    else
                        tagsThatAlreadyExist.Add(rt.Title);
                }

                // Removed only after the loop above, because a list cannot change while it is
                // being enumerated.
                this.cachedTags.RemoveAll(deleteFromList.Contains);

                // Copy of the wanted titles minus those already stored. These are the ones to add.
                List<String> tagsLeftToSave = new List<string>(this.tags);
                tagsLeftToSave.RemoveAll(tagsThatAlreadyExist.Contains);

                foreach (String tag in tagsLeftToSave)
                {
                    RecipeTag rt = new RecipeTag();
                    rt.RecipeRowId = this.row.RecipeRowId;
                    rt.Title = tag;

                    Settings.Repo.Add<RecipeTag>(rt);
                    this.cachedTags.Add(rt);
                }
            }

            // All stored mappings are deleted and rewritten from the dictionary, so removed and
            // changed quantities need no separate handling. An unsaved recipe has nothing to
            // delete.
            if (this.ingredients != null)
            {
                if(this.row.RecipeRowId != 0)
                    Settings.Repo.DeleteWhere<RecipeFoodMapping>("RecipeId = @0", this.row.RecipeRowId);

                foreach (KeyValuePair<Ingredient, double> pair in this.ingredients)
                {
                    RecipeFoodMapping mapping = new RecipeFoodMapping();

                    // Each ingredient is saved first, and its Id is read after that Save for the
                    // mapping row.
                    pair.Key.Save();

                    mapping.FoodDescriptionId = pair.Key.Id;
                    mapping.RecipeId = this.row.RecipeRowId;
                    mapping.Quantity = pair.Value;

                    Settings.Repo.Add<RecipeFoodMapping>(mapping);
                }
            }

            // Stored ratings take the row id, so they are written after the row.
            if (this.ratings != null)
                this.ratings.Save(this.row.RecipeRowId);
			
            this.modified = false;
        }

        /// <summary>
        /// Wraps whatever row the repository returns for this id.
        /// </summary>
        internal static Recipe GetById(long recipeId)
        {
            return new Recipe(Settings.Repo.SingleWhere<RecipeRow>(" RecipeRowId = @0", recipeId));
        }

        /// <summary>
        /// Cooks the full weight, the same as a percentage of 100.
        /// </summary>
        public FoodItem Cook(double servingsMultiplier)
        {
            return Cook(servingsMultiplier, 100);
        }
        
        /// <summary>
        /// For each ingredient, consumes stored food items for its quantity times
        /// servingsMultiplier. Then it averages the ingredients' nutrient values, stores them on an
        /// ingredient named after the recipe, and returns a food item of the cooked weight that
        /// expires two days from now.
        /// </summary>
        public FoodItem Cook(double servingsMultiplier, double percentage)
        {
            double calories = 0;
            double fats = 0;
            double protein = 0;
            double carbohydrates = 0;
            double totalWeight = 0;

            // A fresh list of food items. Only items not yet consumed (ConsumedBy is null) that
            // match the ingredient are used.
            List<FoodItem> foodItems = new List<FoodItem>(FoodItem.ListFoodItems());

            foreach (KeyValuePair<Ingredient, double> pair in this.Ingredients)
            {
                double gramsRequired = pair.Value;
                Ingredient ingredient = pair.Key;

                //Consume the available items in turn until the required quantity is covered.
                double gramsLeft = gramsRequired * servingsMultiplier;
                // Items are taken in list order. If stock runs out before gramsLeft reaches 0, the
                // loop simply ends.
                foreach (FoodItem fItem in foodItems)
                {
                    if (Ingredient.Compare(fItem.Ingredient, ingredient) && fItem.ConsumedBy == null)
                    {
                        double held = fItem.Quantity;
                        // Consume takes the whole item when it holds no more than is needed,
                        // where Split would throw.
                        fItem.Consume(null, gramsLeft);
                        fItem.Save();
                        // The quantity held before consuming is subtracted. Example: 150 g needed
                        // from items of 100 g and 80 g leaves 50 g after the first item and -30 g
                        // after the second, which stops the loop.
                        gramsLeft -= held;
                        if (gramsLeft <= 0)
                            break;
                    }
                }

                // Nutrient sums use the unscaled quantity, so servingsMultiplier does not affect
                // the stored nutrient values.
                calories += ingredient.Nutrients[Nutrient.Calories] * gramsRequired;
                fats += ingredient.Nutrients[Nutrient.Fat] * gramsRequired;
                protein += ingredient.Nutrients[Nutrient.Protein] * gramsRequired;
                carbohydrates += ingredient.Nutrients[Nutrient.Carbohydrates] * gramsRequired;
                totalWeight += pair.Value;
            }

            //Get avergae of all the ingredients.
            double numberOfIngredients = this.Ingredients.Count;

            // Each sum is divided by the ingredient count and then by 100. Example: 200 g at
            // calories 1.5 and 100 g at 2 sums to 500, then 500/2 = 250, then 250/100 = 2.5. With
            // no ingredients, 0/0 yields NaN.
            calories /= numberOfIngredients;
            calories /= 100;
            fats /= numberOfIngredients;
            fats /= 100;
            protein /= numberOfIngredients;
            protein /= 100;
            carbohydrates /= numberOfIngredients;
            carbohydrates /= 100;

            //Scale by percentage.
            totalWeight *= (percentage / 100.0);

            // An ingredient built from the title supplies the long description used to look up an
            // existing one.
            Ingredient newIngredient = new Ingredient(this.Title);

            Ingredient ingredientFromDb = Ingredient.GetByLongDescription(newIngredient.LongDescription);
            // An existing ingredient with that description is reused and its four nutrient values
            // are overwritten. Otherwise the values are added to the new one, which also gets a
            // fixed category.
            if (ingredientFromDb != null)
            {
                newIngredient = ingredientFromDb;
                newIngredient.Nutrients[Nutrient.Calories] = calories;
                newIngredient.Nutrients[Nutrient.Protein] = protein;
                newIngredient.Nutrients[Nutrient.Carbohydrates] = carbohydrates;
                newIngredient.Nutrients[Nutrient.Fat] = fats;
            }
            else
            {
                newIngredient.Nutrients.Add(Nutrient.Calories, calories);
                newIngredient.Nutrients.Add(Nutrient.Protein, protein);
                newIngredient.Nutrients.Add(Nutrient.Carbohydrates, carbohydrates);
                newIngredient.Nutrients.Add(Nutrient.Fat, fats);
                newIngredient.Category = "Meals, Entrees, and Sidedishes";
            }
            newIngredient.Save();

            // Quantity example: 300 g of ingredients at percentage 50 gives 150, and a multiplier
            // of 2 gives 300.
            return new FoodItem(totalWeight * servingsMultiplier, newIngredient, DateTime.Now.AddDays(2), true);
        }

        public void Delete()
        {
            // The picture, directions, categories and ingredients are read before their rows go,
            // so that a later Save writes them again.
            _ = this.Picture;
            _ = this.Directions;
            _ = this.Categories;
            _ = this.Ingredients;
			// Resetting the cached picture's id and flagging it makes a later Save insert it as a
			// new row.
			if(this.picture != null)
			{
				this.picture.PictureId = 0;
				this.pictureModified = true;
			}
			
			// The stored picture row is deleted by the id still held in the recipe row.
			if(this.row.PictureId != 0)
				Settings.Repo.DeleteWhere<Picture> ("PictureId = @0", this.row.PictureId);
	
            // The loaded steps are deleted row by row, and the cache is emptied. A later Save then
            // finds no stored steps and adds every direction again.
            if (this.cachedSteps == null)
                LoadSteps();
            
            foreach (RecipeStep step in this.cachedSteps)
                Settings.Repo.Delete<RecipeStep>(step);
            this.cachedSteps.Clear();

            Settings.Repo.DeleteWhere<RecipeFoodMapping>("RecipeId = @0", this.row.RecipeRowId);

            // Emptying the tag cache means a later Save adds every category title again.
            if(this.cachedTags != null)
                this.cachedTags.Clear();
            Settings.Repo.DeleteWhere<RecipeTag>("RecipeRowId = @0", this.row.RecipeRowId);

            // The rating dictionary is created if needed, so that its stored ratings can be found
            // and deleted.
            if (this.ratings == null)
                this.ratings = new RatingDictionary(this.row.RecipeRowId);

            this.ratings.Delete(this.row.RecipeRowId);

            // Only a stored row is deleted.
            if (this.row.RecipeRowId != 0)
                Settings.Repo.Delete<RecipeRow>(this.row);

            this.modified = true;
        }

        /// <summary>
        /// Collects recipe rows for the chosen meals, then removes recipes that match no keyword.
        /// It adds expiry, rating and keyword scores as the criteria ask, and sorts by score. The
        /// filter must run first because it resets every kept recipe's score to 0.
        /// </summary>
        public static List<Recipe> ListByCriteria(Criteria criteria)
        {
            List<RecipeRow> result = GetRecipeByMeal(criteria);
            List<Recipe> recipes = new List<Recipe>();

            foreach (RecipeRow row in result)
                recipes.Add(new Recipe(row));
            
            if (criteria.searchString.Count > 0)
                recipes = RemoveIrrelevantRecipes(recipes, criteria.searchString);
            
            if (criteria.expirationDate)
                recipes = PrioritiseRecipesAfterDate(recipes, criteria);

            if (criteria.rating)
                recipes = PrioritiseRecipesAfterRating(recipes, criteria);

            if (criteria.searchString.Count > 0)
                recipes = PrioritiseRecipes(recipes, criteria.searchString);

            // SortRecipes orders ascending by score, and Reverse turns that into highest score
            // first.
            recipes = SortRecipes(recipes, 0, recipes.Count - 1);
            recipes.Reverse();

            return recipes;
        }

        /// <summary>
        /// Adds the rating band of each recipe, times the criteria's rating weight, to its score.
        /// </summary>
        private static List<Recipe> PrioritiseRecipesAfterRating(List<Recipe> recipes, Criteria criteria)
        {
            foreach (Recipe recipe in recipes)
            {
                recipe.searchPriority += GetRatingPriority(recipe.AverageRating) * criteria.ratingPriority;
            }

            return recipes;
        }

        /// <summary>
        /// Maps an average to a band from -4 to 4 in half-point steps around 3. For example, 3.7
        /// gives 2, 2.2 gives -2 and 1.2 gives -4. An average of exactly 0, meaning unrated, counts
        /// as neutral, as does exactly 3.
        /// </summary>
        private static int GetRatingPriority(double rating)
        {
            if (rating == 0 || rating == 3)
                return 0;
            else if (rating < 3)
            {
                if (rating < 2)
                {
                    if (rating < 1.5)
                        return -4;
                    else
                        return -3;
                }
                else
                {
                    if (rating < 2.5)
                        return -2;
                    else
                        return -1;
                }
            }
            else
            {
                if(rating < 4)
                {
                    if(rating < 3.5)
                        return 1;
                    else
                        return 2;
                }
                else
                {
                    if(rating < 4.5)
                        return 3;
                    else
                        return 4;
                }
            }

        }
        
        /// <summary>
        /// For each ingredient with a stored food item, adds that item's expiry band times the
        /// criteria's expiry weight. Recipes using soon-to-expire stock rise in the results.
        /// </summary>
        private static List<Recipe> PrioritiseRecipesAfterDate(List<Recipe> recipes, Criteria criteria)
        {
            foreach (Recipe recipe in recipes)
            {
                foreach (KeyValuePair<Ingredient, double> pair in recipe.Ingredients)
                {
                    FoodItem fItem = pair.Key.InStorage();

                    if (fItem != null)
                        recipe.searchPriority += GetExpirationDatePriority(fItem.ExpirationDate) * criteria.expirationDatePriority;
                }
            }
            
            return recipes;
        }

        /// <summary>
        /// Days left are rounded up, so 1.2 days counts as 2 and scores 4. Items with more than 4
        /// days left, or already expired (0 or fewer days), score 0.
        /// </summary>
        private static int GetExpirationDatePriority(DateTime expirationDate)
        {
             TimeSpan timeSpan = expirationDate - DateTime.Now;
            int daysRoundedUp = (int)Math.Ceiling(timeSpan.TotalDays);

            switch (daysRoundedUp)
            {
                case 1: return 6;
                case 2: return 4;
                case 3: return 3;
                case 4: return 2;
                default: return 0;
            }
        }
        
        /// <summary>
        /// Quicksort by searchPriority, ascending. Both bounds are inclusive, so the top-level call
        /// passes Count - 1. A list with 0 or 1 items returns unchanged.
        /// </summary>
        private static List<Recipe> SortRecipes(List<Recipe> recipes, int index, int length)
        {
            if (index < length)
            {
                int j = Partition(ref recipes, index, length);
                SortRecipes(recipes, index, j - 1);
                SortRecipes(recipes, j+1, length);
            }

            return recipes;
        }

        /// <summary>
        /// Partitions around the last element. Items whose score is no greater than the pivot's are
        /// swapped to the front, and then the pivot is placed right after them. The returned index
        /// is the pivot's final position.
        /// </summary>
        private static int Partition(ref List<Recipe> recipes, int start, int length)
        {
            Recipe pivot = recipes[length];

            int posA = start - 1;

            for (int posB = start; posB < length; posB++)
            {
                if (recipes[posB].searchPriority <= pivot.searchPriority)
                {
                    posA++;

                    Recipe temp = recipes[posA];
                    recipes[posA] = recipes[posB];
                    recipes[posB] = temp;
                }
            }

            recipes[length] = recipes[posA + 1];
            recipes[posA + 1] = pivot;

            return posA + 1;
        }

        /// <summary>
        /// For each keyword, the check is case-sensitive and adds 10 for a title match, 7 if any
        /// tag title contains it, and 4 if any step contains it. Example: a keyword found in the
        /// title and in one step adds 14. Tags and steps are loaded on demand.
        /// </summary>
        private static List<Recipe> PrioritiseRecipes(List<Recipe> recipes, List<String> keywords)
        {
            bool isContained;

            foreach (String keyword in keywords)
            {
                foreach (Recipe recipe in recipes)
                {
                    if (recipe.Title.Contains(keyword))
                        recipe.searchPriority += 10;

                    if (recipe.cachedTags == null)
                        recipe.LoadCachedTags();

                    isContained = false;
                    foreach(RecipeTag tag in recipe.cachedTags)
                    {
                        if (tag.Title.Contains(keyword))
                        {
                            isContained = true;
                            break;
                        }
                    }

                    if (isContained)
                    {
                        recipe.searchPriority += 7;
                    }

                    if (recipe.cachedSteps == null)
                        recipe.LoadSteps();

                    isContained = false;
                    foreach (RecipeStep step in recipe.cachedSteps)
                    {
                        if (step.Directions.Contains(keyword))
                        {
                            isContained = true;
                            break;
                        }
                    }

                    if (isContained)
                        recipe.searchPriority += 4;
                }
            }

            return recipes;
        }

        /// <summary>
        /// For each keyword, each of title, steps and tags adds 1 if it contains the keyword,
        /// ignoring case, and subtracts 1 if it does not. The total equals -3 times the keyword
        /// count only when every check missed, so only recipes with no match at all are removed.
        /// Example: 2 keywords with no hits gives -6. Every kept recipe has its score reset to 0.
        /// </summary>
        private static List<Recipe> RemoveIrrelevantRecipes(List<Recipe> recipes, List<String> keywords)
        {
            bool isContained;

            foreach(String keyword in keywords)
            {
                foreach (Recipe recipe in recipes)
                {
                    if(recipe.Title.ToLower().Contains(keyword.ToLower()))
                        recipe.searchPriority++;
                    else
                        recipe.searchPriority--;

                    if (recipe.cachedSteps == null)
                        recipe.LoadSteps();

                    isContained = false;
                    foreach (RecipeStep step in recipe.cachedSteps)
                    {
                        if (step.Directions.ToLower().Contains(keyword.ToLower()))
                        {
                            isContained = true;
                            break;
                        }
                    }

                    if (isContained)
                    {
                        recipe.searchPriority++;
                    }
                    else
                        recipe.searchPriority--;

                    if (recipe.cachedTags == null)
                        recipe.LoadCachedTags();

                    isContained = false;
                    foreach (RecipeTag tag in recipe.cachedTags)
                    {
                        if (tag.Title.ToLower().Contains(keyword.ToLower()))
                        {
                            isContained = true;
                            break;
                        }
                    }

                    if (isContained)
                    {
                        recipe.searchPriority++;
                    }
                    else
                        recipe.searchPriority--;
                }
            }

            for (int i = 0; i < recipes.Count; i++ )
            {
                if (recipes[i].searchPriority == keywords.Count * -3)
                {
                    // The index is stepped back after RemoveAt so the item that moved into this
                    // slot is checked too.
                    recipes.RemoveAt(i);
                    i--;
                }
                else
                    recipes[i].searchPriority = 0;
            }

            return recipes;
        }

        /// <summary>
        /// Meal.None returns every stored row. Otherwise the four single-bit flags 1, 2, 4 and 8
        /// are tested, and for each one set, the rows of recipes with a tag titled with that meal's
        /// name are collected. A recipe tagged with several selected meals is added once per tag.
        /// </summary>
        private static List<RecipeRow> GetRecipeByMeal(Criteria criteria)
        {
            List<RecipeRow> recipes = new List<RecipeRow>();

            if (criteria.Meal == Meal.None)
            {
                IEnumerable<RecipeRow> result = Settings.Repo.All<RecipeRow>();
                foreach (RecipeRow row in result)
                    recipes.Add(row);
            }
            else
            {
                for (int i = 0; i < 4; i++)
                {
                    if ((criteria.Meal & (Meal)(int)Math.Pow(2, i)) != Meal.None)
                    {
                        Meal currentMeal = (Meal)(int)Math.Pow(2, i);
                        IEnumerable<RecipeTag> result = Settings.Repo.Where<RecipeTag>("title = @0", currentMeal.ToString());

                        foreach (RecipeTag rt in result)
                        {
                            RecipeRow recipe = Settings.Repo.SingleWhere<RecipeRow>("reciperowid = @0", rt.RecipeRowId);
                            recipes.Add(recipe);
                        }
                    }
                }
            }

            return recipes;
        }

        /// <summary>
        /// Exact title match. Returns null when no row has that title.
        /// </summary>
        public static Recipe GetByTitle(String title)
        {
            RecipeRow recipeRow = Settings.Repo.SingleWhere<RecipeRow>("Title = @0", title);

            if(recipeRow != null)
                return new Recipe(recipeRow);

            return null;
        }
        /// <summary>
        /// The type name followed by the title.
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + " " + this.Title;
        }

        /// <summary>
        /// Person-to-score view over the Rating rows of one recipe. Keys are user ids.
        /// cachedRatings holds rows that are unchanged since loading or saving, changedRatings
        /// holds new or edited ones waiting to be written, and deletedRatings holds stored ones
        /// waiting to be deleted. A user id sits in at most one of these at a time, and Count
        /// covers only the first two.
        /// </summary>
        private class RatingDictionary : IDictionary<Person, double>
        {
            Dictionary<long, Rating> cachedRatings = new Dictionary<long, Rating>();
            Dictionary<long, Rating> changedRatings = new Dictionary<long, Rating>();
            Dictionary<long, Rating> deletedRatings = new Dictionary<long, Rating>();
            

            /// <summary>
            /// An unsaved recipe (id 0) starts empty and makes no query.
            /// </summary>
            public RatingDictionary(long recipeId)
            {
                if (recipeId != 0)
                {
                    IEnumerable<Rating> result = Settings.Repo.Where<Rating>("RecipeId = @0", recipeId);

                    foreach (Rating r in result)
                        cachedRatings.Add(r.UserId, r);
                }
            }

            /// <summary>
            /// Moves the user's rating into changedRatings with the new score, whichever bucket it
            /// was in. A user with no rating in any bucket gets a new Rating with RecipeId 0, which
            /// Save fills in.
            /// </summary>
            private void SetValue(long userId, double rating)
            {
                Rating toChange = null;

                if (cachedRatings.TryGetValue(userId, out toChange))
                {
                    toChange.Score = rating;

                    cachedRatings.Remove(userId);
                    changedRatings.Add(userId, toChange);
                }
                else if (changedRatings.TryGetValue(userId, out toChange))
                {
                    toChange.Score = rating;
                }
                else if (deletedRatings.TryGetValue(userId, out toChange))
                {
                    // re-adding a dropped rating
                    toChange.Score = rating;

                    deletedRatings.Remove(userId);
                    changedRatings.Add(userId, toChange);
                }
                else
                {
                    toChange = new Rating();
                    toChange.Score = rating;
                    toChange.UserId = userId;
                    toChange.RecipeId = 0;

                    changedRatings.Add(userId, toChange);
                }
            }

            /// <summary>
            /// Adds cached ratings that belong to another recipe id, updates stored changed
            /// ratings, and adds unstored ones under this recipe id. Each written rating moves back
            /// into cachedRatings. Ratings marked for deletion are then deleted, and the change and
            /// delete buckets end empty.
            /// </summary>
            public void Save(long recipeId)
            {
                foreach (Rating r in cachedRatings.Values)
                {
                    if (r.RecipeId != recipeId)
                    {
                        System.Diagnostics.Debug.Fail("This RatingDictionary was created for another recipe!");
                        r.RecipeId = recipeId;
                        Settings.Repo.Add<Rating>(r);
                    }
                }

                foreach (Rating r in changedRatings.Values)
                {
                    if (r.RatingId != 0 && r.RecipeId == recipeId)
                    {
                        Settings.Repo.Update<Rating>(r);
                    }
                    else
                    {
                        System.Diagnostics.Debug.Assert(r.RatingId == 0, "This RatingDictionary was created for another recipe!");

                        r.RecipeId = recipeId;
                        Settings.Repo.Add<Rating>(r);
                    }

                    cachedRatings.Add(r.UserId, r);
                }

                changedRatings.Clear();

                foreach (Rating r in deletedRatings.Values)
                {
                    if (r.RatingId != 0 && r.RecipeId == recipeId)
                        Settings.Repo.Delete<Rating>(r);
                    else
                        System.Diagnostics.Debug.Assert(r.RecipeId == recipeId, "This RatingDictionary was created for another recipe!");
                }

                deletedRatings.Clear();
            }

            /// <summary>
            /// Deletes every stored rating and resets its RatingId to 0, moving all ratings into
            /// changedRatings. A later Save adds them again under whatever recipe id it is given.
            /// </summary>
            public void Delete(long recipeId)
            {
                foreach (Rating r in cachedRatings.Values)
                {
                    if (r.RecipeId == recipeId)
                    {
                        Settings.Repo.Delete<Rating>(r);
                        r.RatingId = 0;
                    }
                    else
                        System.Diagnostics.Debug.Assert(r.RecipeId == 0, "This RatingDictionary was created for another recipe!");

                    changedRatings.Add(r.UserId, r);
                }

                cachedRatings.Clear();

                // Changed ratings that were already stored are deleted here too, and reset to
                // RatingId 0 for the same re-add.
                foreach (Rating r in changedRatings.Values)
                {
                    if (r.RatingId != 0 && r.RecipeId == recipeId)
                    {
                        Settings.Repo.Delete<Rating>(r);
                        r.RatingId = 0;
                    }
                    else
                        System.Diagnostics.Debug.Assert(r.RecipeId == 0, "This RatingDictionary was created for another recipe!");
                }

                foreach (Rating r in deletedRatings.Values)
                {
                    if (r.RatingId != 0 && r.RecipeId == recipeId)
                        Settings.Repo.Delete<Rating>(r);
                    else
                        System.Diagnostics.Debug.Assert(r.RecipeId == 0, "This RatingDictionary was created for another recipe!");
                }

                deletedRatings.Clear();
            }

            #region IDictionary<Person,double> Members

            /// <summary>
            /// Adding an existing key replaces its score instead of throwing.
            /// </summary>
            public void Add(Person key, double value)
            {
                SetValue(key.Id, value);
            }

            /// <summary>
            /// A rating waiting for deletion is not counted as contained.
            /// </summary>
            public bool ContainsKey(Person key)
            {
                return cachedRatings.ContainsKey(key.Id) || changedRatings.ContainsKey(key.Id);
            }

            /// <summary>
            /// A rating that was never stored (RatingId 0) is just dropped. A stored one is kept in
            /// deletedRatings so that Save can delete its row.
            /// </summary>
            public bool Remove(Person key)
            {
                Rating toMove = null;

                if (cachedRatings.TryGetValue(key.Id, out toMove))
                {
                    if (toMove.RatingId != 0)
                        deletedRatings.Add(key.Id, toMove);

                    cachedRatings.Remove(key.Id);
                    return true;
                }
                else if (changedRatings.TryGetValue(key.Id, out toMove))
                {
                    if (toMove.RatingId != 0)
                        deletedRatings.Add(key.Id, toMove);

                    changedRatings.Remove(key.Id);
                    return true;
                }
                else
                    return false;
            }

            /// <summary>
            /// Looks in cachedRatings and then changedRatings. Ratings waiting for deletion are not
            /// found.
            /// </summary>
            public bool TryGetValue(Person key, out double value)
            {
                Rating toGet = null;

                if (cachedRatings.TryGetValue(key.Id, out toGet))
                {
                    value = toGet.Score;
                    return true;
                }
                else if (changedRatings.TryGetValue(key.Id, out toGet))
                {
                    value = toGet.Score;
                    return true;
                }
                else
                {
                    value = 0;
                    return false;
                }
            }

            /// <summary>
            /// The setter adds or replaces, like Add. The getter throws KeyNotFoundException for a
            /// person without a current rating.
            /// </summary>
            public double this[Person key]
            {
                get
                {
                    double val;

                    if (TryGetValue(key, out val))
                        return val;
                    else
                        throw new KeyNotFoundException(key.FullName + " was not found in the dictionary.");
                }
                set
                {
                    SetValue(key.Id, value);
                }
            }

            /// <summary>
            /// Live read-only view. Each enumeration looks up one Person per rated user id.
            /// </summary>
            public ICollection<Person> Keys
            {
                get { return new PersonCollection(this); }
            }

            public ICollection<double> Values
            {
                get { return new RatingCollection(this); }
            }

            #endregion

            /// <summary>
            /// Read-only view of the rated persons, enumerating the cached ids and then the changed
            /// ids. All mutators throw NotSupportedException.
            /// </summary>
            private class PersonCollection : ICollection<Person>
            {
                RatingDictionary owner;

                public PersonCollection(RatingDictionary owner)
                {
                    this.owner = owner;
                }

                #region ICollection<Person> Members

                public void Add(Person item)
                {
                    throw new NotSupportedException("This is a read-only collection, modify the RatingDictionary instead!");
                }

                public void Clear()
                {
                    throw new NotSupportedException("This is a read-only collection, modify the RatingDictionary instead!");
                }

                public bool Contains(Person item)
                {
                    return owner.ContainsKey(item);
                }

                /// <summary>
                /// Writes the persons one after another from arrayIndex. Only a negative start
                /// index is checked here.
                /// </summary>
                public void CopyTo(Person[] array, int arrayIndex)
                {
                    if (arrayIndex < 0) throw new ArgumentOutOfRangeException("arrayIndex", "arrayIndex cannot be less than 0");

                    foreach (Person p in this)
                        array[arrayIndex++] = p;
                }

                public int Count
                {
                    get { return owner.Count; }
                }

                public bool IsReadOnly
                {
                    get { return true; }
                }

                public bool Remove(Person item)
                {
                    throw new NotSupportedException("This is a read-only collection, modify the RatingDictionary instead!");
                }

                #endregion

                #region IEnumerable<Person> Members

                /// <summary>
                /// Each user id is turned into a Person by a lookup on every enumeration.
                /// </summary>
                public IEnumerator<Person> GetEnumerator()
                {
                    foreach (long personId in owner.cachedRatings.Keys)
                        yield return Person.GetById(personId);

                    foreach (long personId in owner.changedRatings.Keys)
                        yield return Person.GetById(personId);
                }

                #endregion

                #region IEnumerable Members

                System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
                {
                    return GetEnumerator();
                }

                #endregion
            }

            /// <summary>
            /// Read-only view of the current scores, in the same order as PersonCollection. All
            /// mutators throw NotSupportedException.
            /// </summary>
            private class RatingCollection : ICollection<double>
            {
                RatingDictionary owner;

                public RatingCollection(RatingDictionary owner)
                {
                    this.owner = owner;
                }

                #region ICollection<double> Members

                public void Add(double item)
                {
                    throw new NotSupportedException("This is a read-only collection, modify the RatingDictionary instead!");
                }

                public void Clear()
                {
                    throw new NotSupportedException("This is a read-only collection, modify the RatingDictionary instead!");
                }

                /// <summary>
                /// Linear search comparing doubles with exact equality.
                /// </summary>
                public bool Contains(double item)
                {
                    foreach (double d in this)
                    {
                        if (d == item) return true;
                    }

                    return false;
                }

                public void CopyTo(double[] array, int arrayIndex)
                {
                    if (arrayIndex < 0) throw new ArgumentOutOfRangeException("arrayIndex", "arrayIndex cannot be less than 0");

                    foreach (double r in this)
                        array[arrayIndex++] = r;
                }

                public int Count
                {
                    get { return owner.Count; }
                }

                public bool IsReadOnly
                {
                    get { return true; }
                }

                public bool Remove(double item)
                {
                    throw new NotSupportedException("This is a read-only collection, modify the RatingDictionary instead!");
                }

                #endregion

                #region IEnumerable<double> Members

                public IEnumerator<double> GetEnumerator()
                {
                    foreach (Rating r in owner.cachedRatings.Values)
                        yield return r.Score;

                    foreach (Rating r in owner.changedRatings.Values)
                        yield return r.Score;
                }

                #endregion

                #region IEnumerable Members

                System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
                {
                    return GetEnumerator();
                }

                #endregion
            }

            #region IEnumerable<KeyValuePair<Person,double>> Members

            /// <summary>
            /// Enumerates cached ratings and then changed ones, pairing a Person lookup with each
            /// score.
            /// </summary>
            public IEnumerator<KeyValuePair<Person, double>> GetEnumerator()
            {
                foreach (KeyValuePair<long, Rating> pair in cachedRatings)
                    yield return new KeyValuePair<Person, double>(Person.GetById(pair.Key), pair.Value.Score);

                foreach (KeyValuePair<long, Rating> pair in changedRatings)
                    yield return new KeyValuePair<Person, double>(Person.GetById(pair.Key), pair.Value.Score);
            }

            #endregion

            #region IEnumerable Members

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            #endregion

            #region ICollection<KeyValuePair<Person,double>> Members

            public void Add(KeyValuePair<Person, double> item)
            {
                SetValue(item.Key.Id, item.Value);
            }

            /// <summary>
            /// The keys are copied first because Remove changes the dictionaries being read. Stored
            /// ratings end up in deletedRatings, and unstored ones are simply dropped.
            /// </summary>
            public void Clear()
            {
                List<long> keys = new List<long>(cachedRatings.Keys);

                foreach (long key in keys)
                    Remove(Person.GetById(key));

                keys = new List<long>(changedRatings.Keys);

                foreach (long key in keys)
                    Remove(Person.GetById(key));
            }

            /// <summary>
            /// True only when the person has a current rating equal to the given score exactly.
            /// </summary>
            public bool Contains(KeyValuePair<Person, double> item)
            {
                double currentRating;

                return TryGetValue(item.Key, out currentRating) && currentRating == item.Value;
            }

            public void CopyTo(KeyValuePair<Person, double>[] array, int arrayIndex)
            {
                if (arrayIndex < 0) throw new ArgumentOutOfRangeException("arrayIndex", "arrayIndex cannot be less than 0");

                foreach (KeyValuePair<Person, double> pair in this)
                    array[arrayIndex++] = pair;
            }

            public int Count
            {
                get { return cachedRatings.Count + changedRatings.Count; }
            }

            public bool IsReadOnly
            {
                get { return false; }
            }

            /// <summary>
            /// Removes the person only when the current score equals the given value exactly.
            /// Otherwise it returns false and changes nothing.
            /// </summary>
            public bool Remove(KeyValuePair<Person, double> item)
            {
                Rating r = null;

                if (cachedRatings.TryGetValue(item.Key.Id, out r))
                {
                    if (r.Score == item.Value)
                        return Remove(item.Key);
                }

                if (changedRatings.TryGetValue(item.Key.Id, out r))
                {
                    if (r.Score == item.Value)
                        return Remove(item.Key);
                }

                return false;
            }

            #endregion
        }
    }
}
