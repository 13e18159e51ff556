/*
 * Looks up single StationPassport columns by CoordNumber in an Access database, main.mdb, kept in
 * this assembly's folder. Each method rebuilds the folder path and opens its own Jet OLE DB
 * connection. It then runs one parameterized scalar query and disposes the connection and command
 * on return.
 */
using System;
using System.Data.OleDb;

namespace PerfoCheck.DataAccess
{
    public static class PerforationDatabase
    {
        public static string GetStationNameByCoordNumber(int code)
        {
            // CodeBase is a file URI, so the folder comes back prefixed, e.g. file:\C:\App. The
            // next line drops everything up to and including the first backslash (index 5), which
            // leaves C:\App.
            String path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetAssembly(typeof(PerforationDatabase)).CodeBase);
            path = path.Substring(path.IndexOf('\\') + 1, path.Length - path.IndexOf('\\') - 1);
            using (OleDbConnection conn = new OleDbConnection(String.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}\\main.mdb", path)))
            using (OleDbCommand command = new OleDbCommand("select StationName from StationPassport where CoordNumber=:CoordNumber", conn))
            {
                conn.Open();
                // OLE DB binds parameters by position, so this one parameter fills the single
                // placeholder whatever its name.
                command.Parameters.Add(new OleDbParameter("CoordNumber", code));
                // ExecuteScalar reads the first column of the first row. With no matching row it
                // returns null, which this cast passes on as a null name.
                return (string)command.ExecuteScalar();
            }
        }

        public static int GetStationNumberByCoordNumber(int code)
        {
            String path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetAssembly(typeof(PerforationDatabase)).CodeBase);
            path = path.Substring(path.IndexOf('\\') + 1, path.Length - path.IndexOf('\\') - 1);
            using (OleDbConnection conn = new OleDbConnection(String.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}\\main.mdb", path)))
            using (OleDbCommand command = new OleDbCommand("select YearFileName from StationPassport where CoordNumber=:CoordNumber", conn))
            {
                conn.Open();
                command.Parameters.Add(new OleDbParameter("CoordNumber", code));
                // Unboxing needs an Int32 value here, so a missing row or a NULL column makes the
                // cast throw.
                return (int)command.ExecuteScalar();
            }
        }

        public static int GetBarHeightByCoordNumber(int code)
        {
            String path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetAssembly(typeof(PerforationDatabase)).CodeBase);
            path = path.Substring(path.IndexOf('\\') + 1, path.Length - path.IndexOf('\\') - 1);
            using (OleDbConnection conn = new OleDbConnection(String.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}\\main.mdb", path)))
            using (OleDbCommand command = new OleDbCommand("select BarHeight from StationPassport where CoordNumber=:CoordNumber", conn))
            {
                conn.Open();
                command.Parameters.Add(new OleDbParameter("CoordNumber", code));
                return (int)command.ExecuteScalar();
            }
        }

        public static short GetHeightStationByCoordNumber(int code)
        {
            String path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetAssembly(typeof(PerforationDatabase)).CodeBase);
            path = path.Substring(path.IndexOf('\\') + 1, path.Length - path.IndexOf('\\') - 1);
            using (OleDbConnection conn = new OleDbConnection(String.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}\\main.mdb", path)))
            using (OleDbCommand command = new OleDbCommand("select HHHH5862 from StationPassport where CoordNumber=:CoordNumber", conn))
            {
                conn.Open();
                command.Parameters.Add(new OleDbParameter("CoordNumber", code));

                // The value must be boxed as Int16. Any other type, a NULL or a missing row makes
                // this cast throw.
                return (short)command.ExecuteScalar();
            }
        }

    }

}
