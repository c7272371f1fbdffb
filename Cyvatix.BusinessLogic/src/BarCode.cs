/*
 * Wraps a stored barcode row and maps its identifier, product name, quantity, type and linked
 * ingredient onto the row's columns, recording edits in a modified flag. Instances come from the
 * public constructors for new codes, or from Find, which loads a row matched on identifier and
 * type. Save first saves the ingredient and copies its id into the row, then inserts a new row or
 * updates a changed one.
 */
using System;
using System.Collections.Generic;
using Cyvatix.Database;

namespace Cyvatix.BusinessLogic
{
    public class BarCode
    {
        /// <summary>
        /// Backing row; a BarCodeRowId of 0 means it has not yet been added to the repository.
        /// </summary>
        BarCodeRow row;
        bool modified = true;
        /// <summary>
        /// Cached ingredient object; it stays null until a constructor or the setter assigns it, or
        /// until Ingredient is first read.
        /// </summary>
        Ingredient ingredient = null;

        /// <summary>
        /// Used by Find for loaded rows: a row with a nonzero id starts unmodified, so Save skips
        /// the update.
        /// </summary>
        private BarCode(BarCodeRow row)
        {
            this.row = row;
            if (this.row.BarCodeRowId != 0)
                modified = false;
        }

        /// <summary>
        /// Create a new barcode 
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="quantity"></param>
        /// <param name="ingredient"></param>
        public BarCode(string identifier, string productName, float quantity, Ingredient ingredient, BarCodeType type)
        {
            row = new BarCodeRow();
            row.Identifier = identifier;
            row.FoodDescriptionId = ingredient.Id;
            row.ProductName = productName;
            row.Quantity = quantity;
            this.ingredient = ingredient;
            row.Type = (int)type;
            modified = true;
        }

        /// <summary>
        /// No ingredient is attached here, so FoodDescriptionId keeps the row's default until an
        /// ingredient is set and saved.
        /// </summary>
        public BarCode(string identifier, BarCodeType type)
        {
            row = new BarCodeRow();
            row.Identifier = identifier;
            row.Type = (int)type;
            modified = true;
        }

        public string Identifier
        {
            get
            {
                return row.Identifier;
            }
            set
            {
                modified = true;
                row.Identifier = value;
            }
        }

        public string ProductName
        {
            get
            {
                return row.ProductName;
            }
            set
            {
                modified = true;
                row.ProductName = value;
            }
        }

        public double Quantity
        {
            get 
            {
                // An unset quantity reads as 1000 instead of failing on the empty nullable.
                return row.Quantity.GetValueOrDefault(1000);
            }
            set
            {
                modified = true;
                row.Quantity = value;
            }
        }

        public Ingredient Ingredient
        {
            get
            {
                // Loads lazily from the stored food id and caches the result; the setter only
                // swaps this object, and the row's id catches up at Save.
                if (ingredient == null)
                    ingredient = new Ingredient(row.FoodDescriptionId);
                return ingredient;
            }
            set
            {
                modified = true;
                ingredient = value;
            }
        }

        public BarCodeType Type
        {
            get { return (BarCodeType)row.Type; }
            set
            {
                modified = true;
                row.Type = (int)value;
            }
        }

        public static BarCode Find(string identifier, BarCodeType barCodeType)
        {
            const string q = "Identifier = @0 AND Type = @1";

            var row = Settings.Repo.SingleWhere<BarCodeRow>(q, identifier, (int)barCodeType);
            if (row != null)
                return new BarCode(row);
            else
                return null;
        }

        public void Save()
        {
            // Saving the ingredient first means the id copied into the row is the one it holds
            // after its own save.
            if (ingredient != null)
            {
                ingredient.Save();
                if (row.FoodDescriptionId != ingredient.Id)
                {
                    row.FoodDescriptionId = ingredient.Id;
                    Console.WriteLine(row.FoodDescriptionId + " in save barcode");
                    modified = true;
                }
            }
            // New rows are always added; existing rows are written only when something changed.
            if (row.BarCodeRowId == 0)
            {
                Settings.Repo.Add<BarCodeRow>(row);
                Console.WriteLine(row.FoodDescriptionId + "  2in save barcode");
            }
            else
            {
                if (modified)
                    Settings.Repo.Update<BarCodeRow>(row);
            }
            modified = false;
        }

        public override string ToString()
        {
            Console.WriteLine(Type.ToString());
            return Identifier + " (" + Type.ToString() + ")";
        }
    }
}
