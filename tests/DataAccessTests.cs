/*
 * Integration tests for the data layer: PerfoInfoDao against a live PostgreSQL database, and
 * PerforationDatabase lookups by coordinate number. xUnit builds and disposes a PerfoInfoDaoTests
 * for each test, so every test starts and ends with the test years wiped. The lookup tests also
 * check through /proc that no main.mdb file is left open.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using NHibernate;
using PerfoCheck.DataAccess;
using PerfoCheck.DataAccess.Models;
using Xunit;

// The database tests share one PostgreSQL database and NHibernate's static session factory.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PerfoCheck.Tests
{
    /// <summary>
    /// Against the PostgreSQL that .ci/run starts; the records use years no other test uses.
    /// </summary>
    public class PerfoInfoDaoTests : IDisposable
    {
        /// <summary>
        /// Records use FirstYear through FirstYear + 2, which is exactly the range
        /// DeleteTestRecords removes. A test using a later year would leave its rows behind.
        /// </summary>
        private const int FirstYear = 1901;
        private readonly ISession session;
        private readonly PerfoInfoDao dao;

        public PerfoInfoDaoTests()
        {
            // The session factory is static and built once per process; later test instances reuse
            // it.
            if (Configurator.SessionFactory == null)
                Configurator.Configure();
            session = Configurator.SessionFactory.OpenSession();
            dao = new PerfoInfoDao(session);
            DeleteTestRecords();
        }

        public void Dispose()
        {
            DeleteTestRecords();
            session.Dispose();
        }

        private void DeleteTestRecords()
        {
            // An HQL bulk delete runs in the database without loading rows, and it covers all
            // three test years.
            session.CreateQuery("delete from PerfoInfo where Year between :first and :last")
                .SetParameter("first", FirstYear).SetParameter("last", FirstYear + 2).ExecuteUpdate();
        }

        private PerfoInfo Save(int year, int month, int station, PerfoInfoType type, string text)
        {
            var info = new PerfoInfo
            {
                Year = year, Month = month, StationNumber = station, CoordinateNumber = 5012345,
                StationName = "Киев", Type = type, SaveDate = new DateTime(2020, 1, 2), Perforation = text
            };
            dao.Save(info);
            return info;
        }

        [Fact]
        public void SavedRecordsAreFoundByTypeDateAndStation()
        {
            Save(FirstYear, 3, 33345, PerfoInfoType.Original, ":::original");
            Save(FirstYear, 3, 33345, PerfoInfoType.Last, ":::last");
            Save(FirstYear, 3, 33111, PerfoInfoType.Original, ":::other station");
            Save(FirstYear + 1, 1, 33345, PerfoInfoType.Original, ":::next year");
            Save(FirstYear, 5, 33345, PerfoInfoType.Original, ":::may");
            // Clearing the session makes the loads below read from the database instead of
            // returning the just-saved objects from the session cache.
            session.Clear();

            Assert.Equal(":::original", dao.LoadOriginal(FirstYear, 3, 33345).Perforation);
            var last = dao.LoadLast(FirstYear, 3, 33345);
            Assert.Equal(":::last", last.Perforation);
            Assert.Equal(PerfoInfoType.Last, last.Type);
            Assert.Equal("Киев", last.StationName);
            Assert.Null(dao.LoadLast(FirstYear, 3, 33111));
            Assert.Null(dao.LoadOriginal(FirstYear, 4, 33345));

            Assert.Equal(2, dao.GetAll(FirstYear, 3, 33345).Count);
            Assert.Empty(dao.GetAll(FirstYear, 4, 33345));
            // Only the three month-3 records come back, with station 33111 first; the May and
            // next-year records are left out.
            Assert.Equal(new[] { 33111, 33345, 33345 }, dao.GetByDate(FirstYear, 3).Select(x => x.StationNumber));
            // Other records for station 33345 may exist outside the test years, so only years up
            // to FirstYear + 2 are compared. The expected order is by year, then by month.
            var byStation = dao.GetByStationNumber(33345).Where(x => x.Year <= FirstYear + 2);
            Assert.Equal(new[] { "1901/3", "1901/3", "1901/5", "1902/1" }, byStation.Select(x => x.Year + "/" + x.Month));
        }

        [Fact]
        public void LoadedRecordSavedAgainIsUpdatedNotAdded()
        {
            var saved = Save(FirstYear + 2, 7, 34300, PerfoInfoType.Last, ":::first");
            Assert.NotEqual(0, saved.Id);
            session.Clear();

            var loaded = dao.LoadLast(FirstYear + 2, 7, 34300);
            loaded.Perforation = ":::second";
            // The loaded object carries the existing Id, so saving it must update that row. The
            // single-row check below proves no second row was inserted.
            dao.Save(loaded);
            session.Clear();

            var all = dao.GetAll(FirstYear + 2, 7, 34300);
            Assert.Single(all);
            Assert.Equal(saved.Id, all[0].Id);
            Assert.Equal(":::second", all[0].Perforation);
        }
    }

    public class PerforationDatabaseTests
    {
        /// <summary>
        /// Binds the C library's readlink, which writes the link target without a terminating zero
        /// and returns its length, or -1 on failure.
        /// </summary>
        [DllImport("libc")]
        private static extern int readlink(string path, byte[] buffer, int size);

        /// <summary>How many of this process's open files are main.mdb (Linux's /proc).</summary>
        private static int OpenMainMdbFiles()
        {
            var buffer = new byte[4096];
            // Each entry in /proc/self/fd links to an open file. One buffer is reused, and only
            // the returned length is decoded. A descriptor that fails to read counts as no match.
            return Directory.GetFiles("/proc/self/fd").Count(fd =>
            {
                var length = readlink(fd, buffer, buffer.Length);
                return length > 0 && Encoding.UTF8.GetString(buffer, 0, length).EndsWith("/main.mdb");
            });
        }

        [Fact]
        public void KnownCoordinateNumberGivesThePassport()
        {
            Assert.Equal("Киев", PerforationDatabase.GetStationNameByCoordNumber(5012345));
            Assert.Equal(33345, PerforationDatabase.GetStationNumberByCoordNumber(5012345));
            Assert.Equal(168, PerforationDatabase.GetBarHeightByCoordNumber(5012345));
            Assert.Equal((short)166, PerforationDatabase.GetHeightStationByCoordNumber(5012345));
            // Zero means no main.mdb handle stays open after the lookups.
            Assert.Equal(0, OpenMainMdbFiles());
        }

        [Fact]
        public void UnknownCoordinateNumberHasNoNameAndTheNumberLookupsThrow()
        {
            Assert.Null(PerforationDatabase.GetStationNameByCoordNumber(1234567));
            Assert.ThrowsAny<Exception>(() => PerforationDatabase.GetStationNumberByCoordNumber(1234567));
            Assert.ThrowsAny<Exception>(() => PerforationDatabase.GetBarHeightByCoordNumber(1234567));
            Assert.ThrowsAny<Exception>(() => PerforationDatabase.GetHeightStationByCoordNumber(1234567));
            Assert.Equal(0, OpenMainMdbFiles());
        }
    }
}
