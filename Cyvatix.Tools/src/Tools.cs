/*
 * Imports recipes from two formats into Recipe objects: a column-based MealMaster text parser and
 * an XML RecipeML parser, both built on a shared abstract base. The base supplies a
 * problem-reporting event, a parser for whole, fractional and mixed quantities, and an ingredient
 * lookup that reuses stored ingredients. Each ReadData closes the stream it is given and reports
 * recoverable parse problems through the event instead of throwing. MealMaster reopens the file by
 * path and walks it line by line with a small in-recipe state, while RecipeML loads the whole
 * document and queries it with XPath.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Text;
using Cyvatix.BusinessLogic;

namespace Cyvatix.Tools {
    /// <summary>
    /// Subclasses implement ReadData, and callers subscribe to RaiseImportEvent to learn which
    /// input lines were skipped or failed.
    /// </summary>
    public abstract class RecipeImporter {
        public abstract Recipe ReadData(FileStream fs);

        /// <summary>
        /// Backing delegate for the event; the explicit add and remove accessors route
        /// subscriptions here so OnRaiseImportEvent can invoke it directly.
        /// </summary>
        private EventHandler<RecipeImporterEventArgs> RaiseRecipeImportEvent;
        public event EventHandler<RecipeImporterEventArgs> RaiseImportEvent {
            add {
                this.RaiseRecipeImportEvent += value;
            }
            remove {
                this.RaiseRecipeImportEvent -= value;
            }
        }

        protected void OnRaiseImportEvent(RecipeImporterEventArgs e) {
            // Copying to a local means a handler removed between the null check and the call
            // cannot leave a null delegate to invoke.
            EventHandler<RecipeImporterEventArgs> eventDelegate = RaiseRecipeImportEvent;
            if (eventDelegate != null)
                eventDelegate(this, e);
        }

        /// <summary>
        /// Takes a quantity already split on spaces, and callers pass at least one token. With two
        /// or more tokens, the first is the whole part and the second an "a/b" fraction, so
        /// {"1","1/2"} gives 1 + 0.5 = 1.5 and any further tokens are ignored. A single token is a
        /// plain fraction or number: "3/4" gives 0.75 and "2" gives 2. Text that is not numeric
        /// throws FormatException, which callers catch.
        /// </summary>
        protected double ParseQuantity(String[] s) {
            double amount;

            var fractionDelimiter = new char[]{'/'};
            if (s.Length > 1) {
                double whole = double.Parse(s[0]);
                String[] fraction = s[1].Split(fractionDelimiter);
                amount = whole + (double.Parse(fraction[0]) / double.Parse(fraction[1]));
            } else {
                String[] fraction = s[0].Split(fractionDelimiter);

                if (fraction.Length > 1)
                    amount = double.Parse(fraction[0]) / double.Parse(fraction[1]);
                else
                    amount = double.Parse(fraction[0]);
            }

            return amount;
        }

        /// <summary>
        /// The stored ingredient with this long description, else a new one of that name, as
        /// cooking a recipe finds its ingredient.
        /// </summary>
        protected Ingredient FindIngredient(String name) {
            Ingredient ingredient = Ingredient.GetByLongDescription(name);
            if (ingredient != null)
                return ingredient;
            return new Ingredient(name);
        }
    }

    /// <summary>
    /// Reads MealMaster text, where a recipe sits between a dashed opening line and a closing
    /// "-----" line and fields sit at fixed columns.
    /// </summary>
    public class MealMasterFormat : RecipeImporter {
        /// <summary>
        /// inRecipe toggles between the opening and closing lines, and recipeCounter counts
        /// openings. Index recipeCounter - 1 addresses the current recipe, which the Title line
        /// must already have added. Every recipe in the file is parsed, but only the first is
        /// returned.
        /// </summary>
        public override Recipe ReadData(FileStream fs) {
            String filepath, line, categoryLine, titleLine;
            int recipeCounter = 0;
            bool inRecipe = false;
            bool newParagraph = true;

            List<String> directionList = new List<String>();

            filepath = fs.Name;
            StreamReader reader = null;
            
            try {
                // Only fs.Name is used; the file is reopened by path as ISO-8859-1, and fs is
                // closed in the finally block whether or not that succeeds.
                reader = new StreamReader(filepath, Encoding.GetEncoding("ISO-8859-1"));
            } catch (FileNotFoundException) {
            } finally {
                fs.Close();
            }

            List<Recipe> importedRecipes = new List<Recipe>();

            // If the file was not found, reader is still null here and Peek throws.
            while (reader.Peek() != -1) {
                line = reader.ReadLine();

                // --------- / `----- delimiter
                if ((line.IndexOf("-----") == 0) && !inRecipe) {
                    // Outside a recipe, any line starting with five dashes opens one. Inside a
                    // recipe, only a line that is exactly "-----" closes it, so a longer dash line
                    // there falls through to data parsing.
                    inRecipe = true;
                    recipeCounter++;
                    directionList = new List<String>();

                } else if (line.Equals("-----") && inRecipe) {
                    // Each recipe gets its own list; a new one is made at the next opening.
                    importedRecipes[recipeCounter - 1].Directions = directionList;
                    inRecipe = false;
                } else if (inRecipe) {
                    // Recipe data lines !!

                    if (line.IndexOf("Title:") == 6) {
                        // Title text follows "Title:" at column 6.
                        titleLine = line.Substring("Title:".Length + 6).Trim();
                        importedRecipes.Add(new Recipe(titleLine));
                    } else if (line.IndexOf("Categories:") == 1) {
                        // "Categories:" starts at column 1 and ends at column 12, so column 13
                        // skips the label and the space after it.
                        categoryLine = line.Substring(13);
                        var charDelimiter = new char[] {','};
                        // Each category is trimmed, so "Main dish, Meat" gives "Main dish" and "Meat".
                        var categories = categoryLine.Split(charDelimiter);
                        var categoriesList = new List<String>();

                        for (int i = 0; i < categories.Length; i++)
                            categoriesList.Add(categories[i].Trim());

                        importedRecipes[recipeCounter - 1].Categories = categoriesList;
                    } else if (line.IndexOf("Yield:") == 6) {
                        // Only words that parse as numbers come back, so the "Yield:" label drops
                        // out, e.g. "Yield: 4 servings" gives {"4"}.
                        var servingsArray = SortYieldArray(line);

                        // A two-number yield is averaged, e.g. "Yield: 4 6" gives 5. A yield with
                        // no number is reported and leaves the servings unset.
                        if (servingsArray.Length == 0) {
                            OnRaiseImportEvent(new RecipeImporterEventArgs(filepath + ": servings parse error, " + line.Trim(),
                                                                           RecipeImporterEventArgs.EventCode.ServingsParseError));
                            // Only this line is skipped; parsing continues with the next line of
                            // the same recipe.
                            continue;
                        }
                        if (servingsArray.Length == 2)
                            servingsArray[0] = ((double.Parse(servingsArray[0]) + double.Parse(servingsArray[1])) / 2).ToString();

                        importedRecipes[recipeCounter - 1].Servings = double.Parse(servingsArray[0]);
                    } else {

                        // Parse quantities, look for numbers
                        var numberFound = false;
                        // A digit at column 0–6 marks the line as an ingredient. Scanning stops
                        // once past column 7, so digits inside direction text do not count.
                        int characterIndex = 0;
                        foreach (char c in line) {
                            // An ingredient line has its quantity in the first seven columns.
                            if (Char.IsDigit(c) & characterIndex < 7) {
                                numberFound = true;
                                break;
                            } else if (characterIndex > 7) {
                                break;
                            }

                            characterIndex++;
                        }
       
                        if (numberFound) {
                            // Quantity in columns 0-6, unit in 8-9, the ingredient from column 11.
                            var quantity = line.Substring(0, Math.Min(7, line.Length)).Split(new char[] {' '}, StringSplitOptions.RemoveEmptyEntries);
                            var name = line.Length > 11 ? line.Substring(11).Trim() : String.Empty;
                            try {
                                // A FormatException from ParseQuantity is reported, and only this
                                // ingredient line is lost.
                                importedRecipes[recipeCounter - 1].Ingredients[FindIngredient(name)] = ParseQuantity(quantity);
                            } catch (FormatException) {
                                OnRaiseImportEvent(new RecipeImporterEventArgs(filepath + ": quantity parse error, " + line.Trim(),
                                                                               RecipeImporterEventArgs.EventCode.QuantityParseError));
                            }
                        } else if (line.Trim().Length == 0) {
                            // A blank line makes the next text line start a new direction.
                            newParagraph = true;
                        } else {
                            // Directions Parser: the lines of a paragraph make one direction.
                            if (newParagraph || directionList.Count == 0)
                                directionList.Add(line.Trim());
                            else
                                directionList[directionList.Count - 1] += " " + line.Trim();
                            // Without a blank line in between, "Mix well." followed by "Bake."
                            // becomes the single direction "Mix well. Bake.".
                            newParagraph = false;
                        }
                    }


                }
            }

            reader.Close();
            // The count is of opening lines, including recipes that are parsed but not returned.
            Console.WriteLine("Done, " + recipeCounter + " recipes counted");

            // The list is empty when no Title line was seen.
            if (importedRecipes.Count == 0)
                return null;
            return importedRecipes[0];
        }

        /// <summary>
        /// Keeps, in order, every space-separated word that double.Parse accepts: "Yield: 4 6"
        /// gives {"4","6"}. A word such as "1/2" fails the parse and is dropped by the empty catch.
        /// </summary>
        private String[] SortYieldArray(String s) {
            List<String> returnList = new List<String>();
            String[] words = s.Split(new char[] {' '}, StringSplitOptions.RemoveEmptyEntries), returnString;

            for (int i = 0; i < words.Length; i++) {
                try {
                    var noFraction = words[i].IndexOf("/") == -1;
                    if (!noFraction) {
                       Console.WriteLine("YOO! WTF MAN!?");
                    }
                    double.Parse(words[i]);
                    returnList.Add(words[i]);
                }
                catch {

                }
            }

            returnString = new String[returnList.Count];

            returnList.CopyTo(returnString);
            return returnString;
        }
    }

    /// <summary>
    /// Reads a RecipeML XML document with one recipe, located by fixed paths under recipeml/recipe.
    /// </summary>
    public class RecipeMLImporter : RecipeImporter {
        public override Recipe ReadData(FileStream fs) {
            String filepath;
            XmlDocument doc;

            // Only the file name, not the full path, appears in event messages.
            filepath = Path.GetFileName(fs.Name);
            doc = new XmlDocument();

            try {
                // A syntax error is reported with its line number and the import returns null; the
                // stream is closed either way.
                doc.Load(fs);
            } catch (XmlException xex) {
                OnRaiseImportEvent(new RecipeImporterEventArgs(filepath + ": syntax error, line " + xex.LineNumber,
                                                               RecipeImporterEventArgs.EventCode.DataSourceError));
                return null;
            } finally {
                fs.Close();
            }

            //Store data in recipe object
            Recipe recipe = new Recipe("");

            //TITLE
            recipe.Title = doc.SelectSingleNode("recipeml/recipe/head/title").InnerText;

            //SERVINGS
            XmlNode servingsNode = doc.SelectSingleNode("recipeml/recipe/head/yield");

            if (servingsNode != null) {
                // The yield is uppercased and split on "-" and "TO", and the last piece is used.
                // For example, "4 to 6" gives {"4 ", " 6"}, and " 6" parses to 6. A range
                // therefore yields its upper bound, where the MealMaster reader averages the two
                // numbers.
                String[] servings = servingsNode.InnerText.ToUpper().Split(new string[] {"-", "TO"}, StringSplitOptions.RemoveEmptyEntries);

                try {
                    // The bound is split on spaces, so ParseQuantity reads a mixed number such as
                    // "1 1/2".
                    recipe.Servings = ParseQuantity(servings[servings.Length-1].Split(new char[] {' '}, StringSplitOptions.RemoveEmptyEntries));
                } catch {
                    // Any exception during the servings parse is reported, and Servings is left
                    // unset.
                    OnRaiseImportEvent(new RecipeImporterEventArgs(filepath + ": servings parse error, " + servingsNode.InnerText,
                                                                   RecipeImporterEventArgs.EventCode.ServingsParseError));
                }

            }

            //CATEGORIES
            var categories = new List<String>();

            // Categories keep document order, and an empty list is still assigned when there are
            // none.
            foreach (XmlNode cat in doc.SelectNodes("recipeml/recipe/head/categories/cat"))
                categories.Add(cat.InnerText);
            recipe.Categories = categories;

            //INGREDIENTS
            foreach (XmlNode ing in doc.SelectNodes("recipeml/recipe/ingredients/ing")) {
                XmlNode amount, quantityNode, unitNode;

                // An ing element without an amt, or with amt but no qty, adds no ingredient.
                amount = ing.SelectSingleNode("amt");

                if (amount != null) {
                    quantityNode = amount.SelectSingleNode("qty");
                    unitNode = amount.SelectSingleNode("unit");

                    if (quantityNode != null) {
                        // Double quotes are stripped before the split; "1 1/2" gives {"1", "1/2"}.
                        String[] quantity = quantityNode.InnerText.Replace("\"", "").Split(new char[] {' '}, StringSplitOptions.RemoveEmptyEntries);

                        // Unlike MealMaster, one bad quantity here aborts the whole import and
                        // returns null after the report.
                        if (quantity != null)
                            if (quantity.Length > 0) {
                                try {
                                    recipe.Ingredients[FindIngredient(ing.SelectSingleNode("item").InnerText.Trim())] = ParseQuantity(quantity);
                                } catch (FormatException) {
                                    OnRaiseImportEvent(new RecipeImporterEventArgs(filepath + ": quantity parse error, " + quantity[0],
                                                                                   RecipeImporterEventArgs.EventCode.QuantityParseError));
                                    return null;
                                }
                            }
                    }

                    if (unitNode != null) {

                    }
                }
            }

            //DIRECTIONS
            List<String> directions = new List<String>();

            foreach (XmlNode step in doc.SelectNodes("recipeml/recipe/directions/step")) {
                String stepString = step.InnerText;
                // A step's text is split into several directions at each "\n  \n" sequence. Pieces
                // made only of spaces are dropped, and the rest are kept untrimmed.
                String[] directionList = stepString.Split(new string[] {"\n  \n"}, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i < directionList.Length; i++) {
                    String direction = directionList[i];
                    if (direction.Replace(" ", "").Length > 0)
                        directions.Add(direction);
                }
            }
            // The recipe is returned even when it has no ingredients or directions.
            recipe.Directions = directions;

            return recipe;
        }
    }
}
