using System;
using System.Collections.Generic;
using System.Linq;
using Cyvatix.Database;

namespace Cyvatix.BusinessLogic
{
    public class Person
    {
        Cyvatix.Database.User row;
        private bool modified = true;
        Diet diet = null;
        static Dictionary<long, Person> cachedPersons = null;
        private Person(Cyvatix.Database.User user)
        {
            row = user;
            // Rows loaded from the database count as unmodified; a row with id 0 still needs
            // inserting.
            modified = user.UserId == 0;
        }

        public Person(String userName, String fullName, DateTime birthDay, Gender gender, double height, double weight, double activityFactor)
        {
            row = new Cyvatix.Database.User();
            row.UserName = userName;
            row.FullName = fullName;
            row.BirthDate = birthDay;
            row.DietId = null;
            row.Gender = (int)gender;
            row.Height = height;
            row.Weight = weight;
            row.ActivityFactor = activityFactor;
            modified = true;
        }

        internal long Id { get {return row.UserId; } }

        public string UserName
        {
            set { modified = true; row.UserName = value; }
            get { return row.UserName; }
        }

        /// <summary>
        /// Get or set the full name.
        /// </summary>
        public string FullName
        {
            set { modified = true; row.FullName = value; }
            get { return row.FullName; }
        }

        /// <summary>
        /// Get or set the persons birthday.
        /// </summary>
        public DateTime BirthDate
        {
            set { modified = true; row.BirthDate = value; }
            get { return row.BirthDate; }
        }       

        /// <summary>
        /// Get or set the gender.
        /// </summary>
        public Gender Gender
        {
            set { modified = true; row.Gender = (int)value; }
            get { return (Gender)(row.Gender); }
        }

        /// <summary>
        /// Get or set the weight.
        /// </summary>
        public double Weight
        {
            set { modified = true; row.Weight = value; }
            get { return row.Weight; }
        }

        /// <summary>
        /// Get or set the height.
        /// </summary>
        public double Height
        {
            set { modified = true; row.Height = value; }
            get { return row.Height; }
        }

        /// <summary>
        /// Get or set the diet.
        /// </summary>
        public Diet Diet
        {
            get
            {
                if (diet == null)
                {
                    diet = row.DietId.HasValue ? new Diet(row.DietId.Value) : Diet.DefaultDiet();
                }
                
                return diet;
            }
            set
            {
                // Assigning a diet does not set modified; Save compares DietId and marks the row
                // then.
                diet = value;
            }
        }

        /// <summary>
        /// Get or set the activityFactor
        /// </summary>
        public double ActivityFactor
        {
            // Writes the value before setting the flag, in the opposite order to the other
            // setters; either order gives the same result.
            set { row.ActivityFactor = value; modified = true; }
            get { return row.ActivityFactor; }
        }

        /// <summary>
        /// Get the age, read only
        /// </summary>
        public int Age
        {
            // Whole years since the birth date; a year counts from its birthday on. A future
            // birth date gives zero or a negative age.
            get
            {
                int age = DateTime.Today.Year - BirthDate.Year;
                return BirthDate.Date > DateTime.Today.AddYears(-age) ? age - 1 : age;
            }
        }

        /// <summary>
        /// Get the BMR.
        /// </summary>
        public Int32 BMR
        {
            get
            {
                // Mifflin-St Jeor form: 10 per kg, 6.25 per cm, minus 5 per year of age, then +5
                // for Male or -161 for any other value. For example, 70 kg, 175 cm, age 30, Male
                // gives 700 + 1093.75 - 150 + 5 = 1648.75, truncated to 1648.
                if (Gender == BusinessLogic.Gender.Male)
                    return checked((Int32)(10.0 * Weight + 6.25 * Height - 5 * Age + 5));
                else
                    return checked((Int32)(10.0 * Weight + 6.25 * Height - 5 * Age - 161));
            }
        }

        /// <summary>
        /// Get the METS.
        /// </summary>
        public Int32 METS { get { return checked((Int32)(BMR * 1.2 / 24)); } }
           
        /// <summary>
        /// Returns all the food items this person have consumed.
        /// </summary>
        public IEnumerable<FoodItem> GetConsumedFoodItems()
        {            
            foreach (FoodItemRow row in Settings.Repo.Where<FoodItemRow>("ConsumedBy = @0", this.Id))
            {
                yield return new FoodItem(row);
            }
        }
        

        /// <summary>
        /// Returns all the food items this person have consumed in the timeperiod.
        /// </summary>
        public IEnumerable<FoodItem> GetConsumedFoodItems(DateTime start, DateTime end)
        {
            // The period includes its start and excludes its end, so a day runs from midnight to
            // the next midnight.
            foreach (var row in Settings.Repo.Where<FoodItemRow>("ConsumedBy = @0 AND ConsumedDate >= @1 AND ConsumedDate < @2", this.Id, start, end))
                yield return new FoodItem(row);
        }

        /// <summary>
        /// Returns all exercised performed by this person.
        /// </summary>
        public IEnumerable<Exercise> GetPerformedExercises()
        {
            foreach (var row in Settings.Repo.Where<ExerciseRow>("userid = @0", this.Id))
                yield return new Exercise(row);
        }


        /// <summary>
        /// Save this person.
        /// </summary>
        public void Save()
        {
            // A diet that was never read or assigned stays null, so the stored DietId is left as
            // it is.
            if (diet != null)
            {
                this.diet.Save();
                // Runs after diet.Save() so a newly created diet already carries the id that gets
                // copied into the user row.
                if (row.DietId != diet.DietId || row.DietId == null)
                {
                    row.DietId = diet.DietId;
                    modified = true;
                }
            }

            // UserId 0 marks a row not yet in the database. The cache is loaded before the insert,
            // so the new row is not read back and then added a second time, which would make
            // Dictionary.Add throw.
            if (row.UserId == 0)
            {
                LoadCache();
                Settings.Repo.Add<User>(row);
                // Expects Add to have filled in row.UserId; a duplicate key here makes Add throw.
                cachedPersons.Add(row.UserId, this);
            }
            else if (modified)
                Settings.Repo.Update<User>(row);
            modified = false;
        }

        /// <summary>
        /// Deletes the person from the database.
        /// </summary>
        public void Delete()
        {
            if (row.UserId != 0)
            {
                LoadCache();
                // Removing an id that is not cached is a no-op. Afterwards the row still holds its
                // id, so a later Save updates rather than inserts.
                cachedPersons.Remove(row.UserId);
                Settings.Repo.Delete<User>(row);
            }
            // Marks the object dirty so that a following Save writes the whole row.
            modified = true;
        }

        /// <summary>
        /// Load all persons.
        /// </summary>
        static void LoadCache()
        {
            // Fills the cache once; later database changes made by other code are not picked up.
            if (cachedPersons == null)
            {
                cachedPersons = new Dictionary<long, Person>();
                foreach (var user in Settings.Repo.All<User>())
                    cachedPersons.Add(user.UserId, new Person(user));
            }
        }

        /// <summary>
        /// Find a person by id.
        /// </summary>
        internal static Person GetById(Int64 userId)
        {
            LoadCache();
            // Ids that are unknown, deleted or not yet saved throw instead of returning null.
            if(!cachedPersons.ContainsKey(userId))
                throw new Exception("Person does not exists!!");
            return cachedPersons[userId];
        }

        /// <summary>
        /// List all users.
        /// </summary>
        public static IEnumerable<Person> ListUsers()
        {
            LoadCache();
            // Iterates the live dictionary, so a Save of a new person or a Delete during
            // enumeration throws InvalidOperationException.
            foreach (Person person in cachedPersons.Values)
            {
                yield return person;
            }               
        }
    }
}
