/*
 * Holds a diet's name, macronutrient percentages and calorie factor in a stored diet row, and
 * marks edits so Save can skip unchanged rows. A diet is either built new from values or loaded by
 * id. A shared default diet is created in memory on first request. GetRequiredCalories combines
 * the diet's factor with a person's BMR and activity factor.
 */
using System;
using Cyvatix.Database;

namespace Cyvatix.BusinessLogic
{
    public class Diet
    {
        Cyvatix.Database.DietRow dietRow;

        public Diet(string name, double proteinPercentage, double carbPercentage, double fatPercentage, double calorieFactor)
        {
            dietRow = new Cyvatix.Database.DietRow();

            this.Name = name;
            this.ProteinPercentage = proteinPercentage;
            this.CarbPercentage = carbPercentage;
            this.FatPercentage = fatPercentage;
            this.CalorieFactor = calorieFactor;
        }

        /// <summary>
        /// Throws when no row has the given id, so a caller never gets a diet with a null row.
        /// </summary>
        internal Diet(long dietId)
        {
            dietRow = Settings.Repo.SingleWhere<DietRow>("DietRowId = @0", dietId);
            if (dietRow == null)
                throw new Exception("The Diet does not exist.");
            modified = false;
        }

        static Diet defaultDiet = null;
        /// <summary>
        /// Returns the same in-memory instance on every call; it is not saved here, so its DietId
        /// stays 0 unless a caller saves it.
        /// </summary>
        public static Diet DefaultDiet()
        {
            //create a default diet if one is not saved.
            if (defaultDiet == null)
                defaultDiet = new Diet("Default Diet", 0.33, 0.33, 0.33, 0);
            return defaultDiet;
        }
        /// <summary>
        /// Starts true so a diet built from values counts as changed; the loading constructor
        /// clears it.
        /// </summary>
        bool modified = true;
        internal long DietId
        {
            get
            {
                return dietRow.DietRowId;
            }
        }
        public string Name
        {
            get
            {
                return dietRow.Title;
            }
            set
            {
                dietRow.Title = value;
                modified = true;
            }
        }

        public double ProteinPercentage
        {
            get
            {
                return dietRow.ProteinPercentage;
            }
            set
            {
                dietRow.ProteinPercentage = value;
                modified = true;
            }
        }
        public double CarbPercentage
        {
            get
            {
                return dietRow.CarbPercentage;
            }
            set
            {
                dietRow.CarbPercentage = value;
                modified = true;
            }
        }
        public double FatPercentage
        {
            get
            {
                return dietRow.FatPercentage;
            }
            set
            {
                dietRow.FatPercentage = value;
                modified = true;
            }
        }
        public double CalorieFactor
        {
            get
            {
                return dietRow.CalorieFactor;
            }
            set
            {
                dietRow.CalorieFactor = value;
                modified = true;
            }
        }

        public void Save()
        {
            // An id of 0 means the row is new and is added; otherwise it is updated only when a
            // property changed.
            if (DietId == 0)
                Settings.Repo.Add<DietRow>(dietRow);
            else
                if (modified)
                    Settings.Repo.Update<DietRow>(dietRow);
        }

        public void Delete()
        {
            if (dietRow.DietRowId != 0)
                Settings.Repo.Delete<Cyvatix.Database.DietRow>(dietRow);
            modified = true;
        }

        /// <summary>
        /// Returns the required calories in this diet (per day) for the person.
        /// </summary>
        /// <param name="person"></param>
        /// <returns></returns>
        public int GetRequiredCalories(Person person)
        {
            // Computed as BMR × (ActivityFactor + CalorieFactor) and rounded to the nearest int;
            // e.g. BMR 1500, activity 1.2 and factor 0.1 give 1800 + 150 = 1950. The default
            // diet's factor of 0 leaves just BMR × activity.
            return Convert.ToInt32(person.BMR * person.ActivityFactor + person.BMR *this.CalorieFactor );
        }
    }
}
