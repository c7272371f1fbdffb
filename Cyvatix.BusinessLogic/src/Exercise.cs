/*
 * Records one session of a sports activity by a person. Duration, date and user are stored in an
 * exercise row, while the activity is held as an object and linked by id. Save persists the
 * activity before the row so the row carries the activity's current id, then adds or updates the
 * row. ListExercises wraps every stored row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cyvatix.Database;

namespace Cyvatix.BusinessLogic
{
    public class Exercise
    {
        ExerciseRow row = null;
        SportsActivity activity;
        bool modified = true;

        public Exercise(SportsActivity activity, TimeSpan duration, Person performedBy, DateTime performedDate)
        {
            row = new Cyvatix.Database.ExerciseRow();
            this.activity = activity;
            this.Duration = duration;
            this.PerformedBy = performedBy;
            this.PerformedDate = performedDate;
            modified = true;
        }

        /// <summary>
        /// Rows loaded from the repository start unmodified, so saving one untouched skips the
        /// update.
        /// </summary>
        internal Exercise(ExerciseRow row)
        {
            this.row = row;
            modified = false;
        }

        /// <summary>
        /// Activity performed
        /// </summary>
        public SportsActivity Activity
        {
            get
            {
                try
                {
                    // Loads by the stored id on first read; if the activity constructor throws,
                    // for example because no row has that id, null is returned and nothing is
                    // cached.
                    if (activity == null)
                        activity = new SportsActivity(row.SportsActivityId);
                }
                catch (Exception)
                {
                    return null;
                }
                return activity;
            }
            set
            {
                activity = value;
                modified = true;
            }
        }

        /// <summary>
        /// Time spent in the activity.
        /// </summary>
        public TimeSpan Duration
        {
            get
            {
                // Duration is kept as ticks: 30 minutes is stored as 18,000,000,000 and rebuilt
                // here into the same TimeSpan.
                return new TimeSpan(row.Duration);
            }
            set
            {
                modified = true;
                row.Duration = value.Ticks;
            }
        }

        public DateTime PerformedDate
        {
            get
            {
                return row.PerformedDate;
            }
            set
            {
                modified = true;
                row.PerformedDate = value;
            }
        }

        public Person PerformedBy
        {
            // Looked up from the stored user id on every read; nothing is cached.
            get { return Person.GetById(row.UserId); }
            set
            {
                modified = true;
                row.UserId = value.Id;
            }
        }

        public void Save()
        {
            if (activity != null)
            {
                activity.Save();
                if (row.SportsActivityId != activity.Id)
                {
                    row.SportsActivityId = activity.Id;
                    modified = true;
                }
            }

            if (row.ExerciseRowId == 0)
                Settings.Repo.Add<ExerciseRow>(row);
            else
            {
                if (modified)
                    Settings.Repo.Update<ExerciseRow>(row);
            }
            modified = false;
        }

        public void Delete()
        {
            if (row.ExerciseRowId != 0)
                Settings.Repo.Delete<ExerciseRow>(row);
            // Resetting the id makes a later Save insert the row again as new.
            row.ExerciseRowId = 0;
            modified = true;
        }

        public static IEnumerable<Exercise> ListExercises()
        {
            // Runs lazily: the repository is queried only when enumeration starts, and again on
            // each new enumeration.
            var rows = Settings.Repo.All<Cyvatix.Database.ExerciseRow>();
            foreach (var row in rows)
                yield return new Exercise(row);
            yield break;
        }
    }
}
