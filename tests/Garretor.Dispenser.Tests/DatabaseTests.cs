/*
 * Checks that a database made by TestData.CreateDatabase has the alarm and log tables, and that
 * RepositoryManager reads its rows back. The alarms come back in insertion order with their type,
 * Chinese title and program number, and the log's recovery lies ten minutes after its creation. A
 * second fact expects TableExists to be false for a fresh path.
 */
using Garretor.Dispenser.DatabaseAccessor;
using Garretor.Dispenser.Entities.Alarms;
using Garretor.Dispenser.Sqlite;
using System;
using System.Linq;
using Xunit;

namespace Garretor.Dispenser.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void SchemaDatabaseIsFoundAndItsAlarmsComeBackThroughTheRepository()
        {
            string path = TestData.CreateDatabase(
                new[] { ("Valve", (byte)1, "A1", "阀堵塞"), ("Motor", (byte)2, "M1", "电机过载") },
                new[] { ("A1", new DateTime(2026, 1, 10, 8, 0, 0), (DateTime?)new DateTime(2026, 1, 10, 8, 10, 0)) });

            Assert.True(SqliteHelper.TableExists(path, "AlarmEntity"));
            Assert.True(SqliteHelper.TableExists(path, "AlarmLogEntity"));
            var repository = new RepositoryManager().LoadRepository(path);
            var alarms = repository.Select<AlarmEntity>().ToList();
            Assert.Equal(new[] { "A1", "M1" }, alarms.Select(x => x.AlarmId));
            Assert.Equal(new byte[] { 1, 2 }, alarms.Select(x => x.Type));
            Assert.Equal("电机过载", alarms[1].TitleCN);
            // The tuples carry no program number, yet the test expects CreateDatabase to have
            // stored 3.
            Assert.Equal(3, alarms[1].PorgramNum);
            var log = repository.Select<AlarmLogEntity>().Single();
            Assert.Equal(TimeSpan.FromMinutes(10), log.RecoveryTime - log.CreationTime);
        }

        [Fact]
        public void TableExistsIsFalseForAFileWithoutTheTable()
        {
            Assert.False(SqliteHelper.TableExists(TestData.NewPath(), "AlarmEntity"));
        }
    }
}
