/*
 * Wraps a stored sports activity with a name and METS value, and tracks edits so Save can skip
 * unchanged rows. An activity is created from values, loaded by id, or wrapped from a row listed
 * by ListActivities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cyvatix.Database;

namespace Cyvatix.BusinessLogic
{
    public class SportsActivity
    {
        SportsActivityRow row;
        bool modified = true;

        /// <summary>
        /// New activities start modified with an id of 0, so Save adds them.
        /// </summary>
        public SportsActivity(string name, double METS)
        {
            row = new Cyvatix.Database.SportsActivityRow();
            row.Name = name;
            row.METS = METS;
            modified = true;
        }

        internal SportsActivity(long activityId)
        {
            // Throws when no row matches; Exercise.Activity catches this and returns null.
            row = Settings.Repo.SingleWhere<SportsActivityRow>("SportsActivityRowId = @0", activityId);
            if (row == null)
                throw new Exception("The SportsActivity does not exist.");
            modified = false;
        }

        internal SportsActivity(SportsActivityRow row)
        {
            this.row = row;
            modified = (row.SportsActivityRowId != 0);
        }

        internal long Id
        {
            get
            {
                return row.SportsActivityRowId;
            }
        }

        public string Name
        {
            get { return row.Name; }
            set 
            {
                modified = true;
                row.Name = value;
            }
        }

        public double METS
        {
            get { return row.METS; }
            set 
            {
                modified = true;
                row.METS = value;
            }
        }

        public void Save()
        {
            // An id of 0 means the row is new and is always added; otherwise it is updated only if
            // modified.
            if (row.SportsActivityRowId == 0)
                Settings.Repo.Add<SportsActivityRow>(row);
            else 
                if (modified) 
                    Settings.Repo.Update<SportsActivityRow>(row);
            modified = false;
        }

        public void Delete()
        {
            if (row.SportsActivityRowId != 0)
                Settings.Repo.Delete<SportsActivityRow>(row);
            modified = true;
        }

        public static IEnumerable<SportsActivity> ListActivities()
        {
            // Each enumeration queries the repository again and wraps every row.
            var activities = Settings.Repo.All<SportsActivityRow>();
            foreach (var row in activities)
                yield return new SportsActivity(row);
            yield break;
        }
    }
}
