// Stands in for SQL Server, which is not available here: it calls one of UdfClass's functions as
// SQL Server does once src/install.sql has registered it, handing the arguments over as SqlTypes.
using System;
using System.Data.SqlTypes;
using System.Globalization;
using System.Linq;
using System.Reflection;

public class Program
{
    public static int Main(string[] args)
    {
        MethodInfo method = args.Length > 0 ? typeof(UdfClass).GetMethod(args[0], BindingFlags.Public | BindingFlags.Static) : null;
        if (method == null || method.GetParameters().Length != args.Length - 1)
        {
            Console.Error.WriteLine("usage: dotnet run --project stubs/SqlHost -- <function> <argument>...");
            return 1;
        }
        object[] values = method.GetParameters().Select((p, i) => ToSqlValue(args[i + 1], p.ParameterType)).ToArray();
        Console.WriteLine(method.Invoke(null, values));
        return 0;
    }

    // Arguments are read as T-SQL literals are, whatever the culture.
    private static object ToSqlValue(string arg, Type type)
    {
        if (type == typeof(int)) return int.Parse(arg, CultureInfo.InvariantCulture);
        if (type == typeof(SqlInt32)) return new SqlInt32(int.Parse(arg, CultureInfo.InvariantCulture));
        if (type == typeof(SqlDouble)) return new SqlDouble(double.Parse(arg, CultureInfo.InvariantCulture));
        if (type == typeof(SqlDateTime)) return new SqlDateTime(DateTime.Parse(arg, CultureInfo.InvariantCulture));
        return new SqlString(arg);
    }
}
