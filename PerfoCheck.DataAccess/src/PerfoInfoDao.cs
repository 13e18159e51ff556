/*
 * Stores and queries PerfoInfo records through one NHibernate session given at construction, whose
 * lifetime the caller owns. Every query is an NHibernate Criteria over the Year, Month,
 * StationNumber and Type properties. The Load methods pick one record by PerfoInfoType, while the
 * list methods return every match.
 */
using System.Collections.Generic;
using NHibernate;
using PerfoCheck.DataAccess.Models;
using NHibernate.Criterion;

namespace PerfoCheck.DataAccess
{
    public class PerfoInfoDao
    {
        private ISession session;

        public PerfoInfoDao(ISession session)
        {
            this.session = session;
        }

        public PerfoInfo Save(PerfoInfo perf)
        {
            // Flush sends the insert or update to the database right away instead of waiting for a
            // later flush or commit.
            session.SaveOrUpdate(perf);
            session.Flush();
            return null;
        }

        /// <summary>
        /// UniqueResult gives null when nothing matches and throws when more than one row matches,
        /// so each station-month must hold at most one record of type Last (compared as its int
        /// value, 1).
        /// </summary>
        public PerfoInfo LoadLast(int year, int month, int stationNumber)
        {
            return session.CreateCriteria(typeof(PerfoInfo))
                .Add(Restrictions.Eq("Year", year))
                .Add(Restrictions.Eq("Month", month))
                .Add(Restrictions.Eq("StationNumber", stationNumber))
                .Add(Restrictions.Eq("Type", (int)PerfoInfoType.Last))
                .UniqueResult<PerfoInfo>();
        }

        public PerfoInfo LoadOriginal(int year, int month, int stationNumber)
        {
            // Same query as LoadLast, but with Type equal to 0, the Original value.
            return session.CreateCriteria(typeof(PerfoInfo))
                .Add(Restrictions.Eq("Year", year))
                .Add(Restrictions.Eq("Month", month))
                .Add(Restrictions.Eq("StationNumber", stationNumber))
                .Add(Restrictions.Eq("Type", (int)PerfoInfoType.Original))
                .UniqueResult<PerfoInfo>();
        }

        public IList<PerfoInfo> GetAll(int year, int month, int stationNumber)
        {
            return session.CreateCriteria(typeof(PerfoInfo))
                .Add(Restrictions.Eq("Year", year))
                .Add(Restrictions.Eq("Month", month))
                .Add(Restrictions.Eq("StationNumber", stationNumber))
                .List<PerfoInfo>();
        }

        /// <summary>
        /// Year and Month are fixed by the filter, so in effect the result is ordered by
        /// StationNumber ascending.
        /// </summary>
        public IList<PerfoInfo> GetByDate(int year, int month)
        {
            return session.CreateCriteria(typeof(PerfoInfo))
                .Add(Restrictions.Eq("Year", year))
                .Add(Restrictions.Eq("Month", month))
                .AddOrder(new Order("StationNumber", true))
                .AddOrder(new Order("Year", true))
                .AddOrder(new Order("Month", true))
                .List<PerfoInfo>();

        }

        public IList<PerfoInfo> GetByStationNumber(int stationNumber)
        {
            return session.CreateCriteria(typeof(PerfoInfo))
                .Add(Restrictions.Eq("StationNumber", stationNumber))
                .AddOrder(new Order("Year", true))
                .AddOrder(new Order("Month", true))
                .List<PerfoInfo>();
        }
    }
}
