/*
 * Flattens a schedule history entry and its parent schedule into one object of ints, strings and
 * dates. It is built empty, by copying another record field by field, or from a
 * TableauScheduleHistory, where State and ScheduleType are cast to int. Equality and hashing look
 * at only four fields: EnvironmentId, TableauScheduleId, TableauScheduleLuid and HistoryCreatedAt.
 * Two records that differ only in name or timing fields therefore count as the same entry in sets
 * and dictionaries.
 */
using System;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    public sealed class TableauScheduleHistoryUpsertRecord : IEquatable<TableauScheduleHistoryUpsertRecord>
    {
        public TableauScheduleHistoryUpsertRecord()
        {
            // Name starts empty rather than null, and every other property keeps its type default,
            // for example 0, false, DateTime.MinValue or null.
            Name = String.Empty;
        }

        /// <summary>
        /// Copies each property of hist, which must not be null, so later changes to either object
        /// do not affect the other.
        /// </summary>
        public TableauScheduleHistoryUpsertRecord(TableauScheduleHistoryUpsertRecord hist)
        {
            EnvironmentId = hist.EnvironmentId;
            TableauScheduleId = hist.TableauScheduleId;
            TableauScheduleLuid = hist.TableauScheduleLuid;
            ScheduleCreatedAt = hist.ScheduleCreatedAt;
            ScheduleUpdatedAt = hist.ScheduleUpdatedAt;
            IsDeleted = hist.IsDeleted;
            HistoryCreatedAt = hist.HistoryCreatedAt;
            Name = hist.Name;
            State = hist.State;
            ScheduleType = hist.ScheduleType;
            DayOfWeekMask = hist.DayOfWeekMask;
            DayOfMonthMask = hist.DayOfMonthMask;
            StartAtMinute = hist.StartAtMinute;
            MinuteInterval = hist.MinuteInterval;
            EndAtMinute = hist.EndAtMinute;
            EndScheduleAt = hist.EndScheduleAt;
        }

        /// <summary>
        /// Reads environment, ids, schedule timestamps and IsDeleted through hist.Schedule, so that
        /// navigation must be loaded and non-null.
        /// </summary>
        public TableauScheduleHistoryUpsertRecord(TableauScheduleHistory hist)
        {
            EnvironmentId = hist.Schedule.EnvironmentId;
            TableauScheduleId = hist.Schedule.TableauScheduleId;
            TableauScheduleLuid = hist.Schedule.TableauScheduleLuid;
            ScheduleCreatedAt = hist.Schedule.CreatedAt;
            ScheduleUpdatedAt = hist.Schedule.UpdatedAt;
            IsDeleted = hist.Schedule.IsDeleted;
            HistoryCreatedAt = hist.CreatedAt;
            Name = hist.Name;
            // Stores the enum's underlying integer value, not its name.
            State = (int) hist.State;
            ScheduleType = (int) hist.ScheduleType;
            DayOfWeekMask = hist.DayOfWeekMask;
            DayOfMonthMask = hist.DayOfMonthMask;
            StartAtMinute = hist.StartAtMinute;
            MinuteInterval = hist.MinuteInterval;
            EndAtMinute = hist.EndAtMinute;
            EndScheduleAt = hist.EndScheduleAt;
        }

        public int EnvironmentId { get; set; }
        public int TableauScheduleId { get; set; }
        public Guid? TableauScheduleLuid { get; set; }
        public DateTime ScheduleCreatedAt { get; set; }
        public DateTime ScheduleUpdatedAt { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime HistoryCreatedAt { get; set; }
        public string Name { get; set; }
        public int State { get; set; }
        public int ScheduleType { get; set; }
        public int DayOfWeekMask { get; set; }
        public int DayOfMonthMask { get; set; }
        
        public int StartAtMinute { get; set; }
        public int MinuteInterval { get; set; }
        public int EndAtMinute { get; set; }
        public DateTime? EndScheduleAt { get; set; }

        /// <summary>
        /// Compares only the identity fields. Two null TableauScheduleLuid values count as equal,
        /// and every other field is ignored.
        /// </summary>
        public bool Equals(TableauScheduleHistoryUpsertRecord? other)
        {
            if (ReferenceEquals(null, other))
                return false;
            
            if (ReferenceEquals(this, other)) 
                return true;

            return this.EnvironmentId == other.EnvironmentId && 
                   this.TableauScheduleId == other.TableauScheduleId &&
                   this.TableauScheduleLuid == other.TableauScheduleLuid &&
                   this.HistoryCreatedAt == other.HistoryCreatedAt;
        }

        public override bool Equals(object? obj)
        {
            
            if (ReferenceEquals(null, obj))
                return false;
            
            if (ReferenceEquals(this, obj)) 
                return true;
            
            // Requires the exact runtime type, so a value of any other type is never equal.
            if (obj.GetType() != this.GetType())
                return false;
            
            return Equals((TableauScheduleHistoryUpsertRecord) obj);
        }

        public override int GetHashCode()
        {
            // Uses the same four fields as Equals, so records that are equal always hash alike. A
            // field added to one method must also be added to the other.
            return HashCode.Combine(this.EnvironmentId, this.TableauScheduleId, this.TableauScheduleLuid, this.HistoryCreatedAt);
        }

        public static bool operator ==(TableauScheduleHistoryUpsertRecord? left, TableauScheduleHistoryUpsertRecord? right)
        {
            // Object.Equals returns true when both are null and false when only one is null.
            // Otherwise it calls the Equals override above.
            return Object.Equals(left, right);
        }

        public static bool operator !=(TableauScheduleHistoryUpsertRecord? left, TableauScheduleHistoryUpsertRecord? right)
        {
            return !Object.Equals(left, right);
        }
    }
}
