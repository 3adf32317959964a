using System;
using System.Linq;
using Tortevik.SqlServerMeta;
using Tortevik.SqlServerMeta.ServerFeature;
using Tortevik.SqlServerMeta.ServerFeature.Ext;
using Tortevik.SqlServerMeta.ServerFeature.Postgresql;
using Tortevik.SqlServerMeta.SqlServerInstanseFeature;
using Tortevik.SqlServerMeta.SqlServerInstanseFeature.Ext;
using Xunit;

namespace NetTortevik.Tests
{
    public class SqlServerMetaTests
    {
        [Fact]
        public void PgDump_parameters_follow_the_server_version()
        {
            var v12 = PgDumpParameterFactory.EnumerateSupportedParameters(new Version(12, 0)).ToArray();
            Assert.DoesNotContain("--oids", v12);
            Assert.Contains("--oids", PgDumpParameterFactory.GetUnsupportedParameters(new Version(12, 0)));
            Assert.Contains("--oids", PgDumpParameterFactory.EnumerateSupportedParameters(new Version(9, 6)));
        }

        [Fact]
        public void PgDump_unknown_versions_fall_back_to_a_known_one()
        {
            Assert.Equal(PgDumpParameterFactory.EnumerateSupportedParameters(new Version(11, 0)),
                PgDumpParameterFactory.EnumerateSupportedParameters(new Version(11, 5)));
            var newest = PgDumpParameterFactory.EnumerateSupportedParameters(null).ToArray();
            Assert.Equal(newest, PgDumpParameterFactory.EnumerateSupportedParameters(new Version(7, 2)));
            Assert.Equal(newest, PgDumpParameterFactory.EnumerateSupportedParameters(new Version(15, 0)));
        }

        [Fact]
        public void Server_type_gives_its_features()
        {
            var pg = ServerFeaturesFactory.GetServerFeatures(ServerType.PostgreSql);
            Assert.Equal("postgres", pg.DefaultUser);
            Assert.Equal(pg.GetType(), ServerType.PostgreSql.GetFeatures().GetType());
            Assert.Equal("sa", ServerType.RemoteSqlServer.GetFeatures().DefaultUser);
            Assert.NotEmpty(ServerType.LocalSqlServer.GetFeatures().AvailableBackupTypes);
            Assert.Equal(Enum.GetValues(typeof(ServerType)).Length - 1, ServerFeaturesFactory.GetAllServerFeatureses().Count());
        }

        [Fact]
        public void Undefined_and_unknown_server_types()
        {
            Assert.IsType<EmptyServerFeatures>(ServerType.Undefined.GetFeatures());
            Assert.Throws<InvalidOperationException>(() => ServerFeaturesFactory.GetServerFeatures(ServerType.Undefined));
            Assert.Throws<InvalidOperationException>(() => ((ServerType)99).GetFeatures());
        }

        [Fact]
        public void Export_type_gives_its_file_extension()
        {
            Assert.Equal(".bacpac", SqlServerExportType.Bacpac.GetExtenstion());
            Assert.Equal(".dacpac", SqlServerExportType.Dacpac.GetExtenstion());
            Assert.Equal(RemoteMSSqlServerFeatures.BackupSqlFileExtension, SqlServerExportType.Sql.GetExtenstion());
        }
    }
}
