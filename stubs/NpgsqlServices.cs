// Stand-in for an Entity Framework 6 provider for PostgreSQL (none is served by NuGet), over Npgsql.
// It hands the store manifest on to EF's SQL Server provider and writes only the SELECT of a whole-table
// read (a projection of columns over a scan), the one query that the Data classes send.
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.SqlServer;
using System.Linq;

namespace Npgsql
{
    public class NpgsqlServices : DbProviderServices
    {
        public static readonly NpgsqlServices Instance = new NpgsqlServices();

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "2008";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return SqlProviderServices.Instance.GetProviderManifest(manifestToken);
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var projection = (DbProjectExpression)((DbQueryCommandTree)commandTree).Query;
            var table = ((DbScanExpression)projection.Input.Expression).Target;
            var columns = ((DbNewInstanceExpression)projection.Projection).Arguments
                .Select(a => "\"" + ((DbPropertyExpression)a).Property.Name + "\"");
            var command = NpgsqlFactory.Instance.CreateCommand();
            command.CommandText = "SELECT " + string.Join(", ", columns) + " FROM \"" + (table.Table ?? table.Name) + "\"";
            return CreateCommandDefinition(command);
        }
    }
}
