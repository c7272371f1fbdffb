/*
 * Exposes nutrition definitions as read-only objects cached in a static dictionary keyed by
 * definition id. LoadDefinitions fills the cache once, ordered by SortOrder, on first use from
 * either lookup, and later calls reuse it. Named nutrients are found by a case-insensitive tag
 * match.
 */
using System;
using System.Collections.Generic;
using Cyvatix.Database;

namespace Cyvatix.BusinessLogic
{
    public class Nutrient
    {
        NutritionDefinition nutRow;

        private Nutrient(NutritionDefinition nutRow)
        {
            this.nutRow = nutRow;
        }

        internal long Id
        {
            get
            {
                return nutRow.NutritionDefinitionId;
            }
        }

        public string Unit
        {
            get
            {
                return nutRow.Unit;
            }
        }

        public string TagName
        {
            get
            {
                return nutRow.TagName;
            }
        }

        public string Description
        {
            get
            {
                return nutRow.Description;
            }
        }

        public int SortOrder
        {
            get
            {
                return nutRow.SortOrder;
            }
        }

        /// <summary>
        /// Shared by all callers and never reloaded once filled.
        /// </summary>
        static Dictionary<long, Nutrient> definitions = null;
        internal static Nutrient CreateNutritionDefinition(long nutritionDefinitionRowId)
        {
            LoadDefinitions();
            // An unknown id throws instead of returning null.
            if (!definitions.ContainsKey(nutritionDefinitionRowId))
                throw new Exception("NutritionDefinitionId " + nutritionDefinitionRowId + " unknown!");
            return definitions[nutritionDefinitionRowId];
        }

        private static void LoadDefinitions()
        {
            if (definitions == null)
            {
                definitions = new Dictionary<long, Nutrient>();
                var rows = Settings.Repo.Query<NutritionDefinition>("SELECT * FROM NutritionDefinitions ORDER BY SortOrder");
                foreach (var row in rows)
                    definitions.Add(row.NutritionDefinitionId, new Nutrient(row));
            }
        }

        public static Nutrient Calories
        {
            // Tag lookups return null when no loaded definition has the tag.
            get { return FindNutrient("ENERC_KCAL"); }
        }

        public static Nutrient Protein
        {
            get { return FindNutrient("PROCNT"); }
        }

        public static Nutrient Carbohydrates
        {
            get { return FindNutrient("CHOCDF"); }
        }
        public static Nutrient Fat
        {
            get { return FindNutrient("FAT"); }
        }

        private static Nutrient FindNutrient(string tagName)
        {
            // Copies the cached values into a list for List.Find, which gives the first match or
            // null; the ignore-case compare makes "fat" match "FAT".
            return new List<Nutrient>(ListNutritionDefinitions()).Find(n => String.Compare(n.TagName, tagName, true) == 0);
        }

        public static ICollection<Nutrient> ListNutritionDefinitions()
        {
            LoadDefinitions();
            // Returns the dictionary's live value collection, not a copy.
            return definitions.Values;
        }
    }
}
