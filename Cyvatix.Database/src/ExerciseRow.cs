/*
 * Mutable record of one performed exercise. Each property reads and writes its own backing field
 * with no checks, so any value is stored as given, including zero or negative ids and durations.
 */
using System;

namespace Cyvatix.Database {
  public class ExerciseRow {
    private long _exerciseRowId;
    private long _duration;
    private long _userId;
    private long _sportsActivityId;
    private DateTime _performedDate;

    public long ExerciseRowId { get => _exerciseRowId; set => _exerciseRowId = value; }
    public long Duration { get => _duration; set => _duration = value; }
    public long UserId { get => _userId; set => _userId = value; }
    public long SportsActivityId { get => _sportsActivityId; set => _sportsActivityId = value; }
    public DateTime PerformedDate { get => _performedDate; set => _performedDate = value; }
  }
}
