/*
 * Builds the shared NHibernate session factory: Configure reads the default NHibernate
 * configuration, registers the mappings embedded in this assembly and stores the result.
 * SessionFactory stays null until Configure runs.
 */
using NHibernate;
using NHibernate.Cfg;
using System.Reflection;

namespace PerfoCheck.DataAccess
{
    public static class Configurator
    {
        private static ISessionFactory _sessionFactory;
        public static ISessionFactory SessionFactory
        {
            get
            {
                return _sessionFactory;
            }
            set
            {
                _sessionFactory = value;
            }
        }

        public static void Configure()
        {
            Configuration config = new Configuration();
            config.Configure();
            config.AddAssembly(Assembly.GetExecutingAssembly());
            SessionFactory = config.BuildSessionFactory();
        }
    }
}
