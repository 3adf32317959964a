using System;
using System.Linq;
using Net.Tortevik.PRINORA.Defs.Attributes;
using Net.Tortevik.PRINORA.Defs.Destination.S3Compatible;
using Net.Tortevik.PRINORA.Defs.Lic;
using Xunit;

namespace NetTortevik.Tests
{
    public class PrinoraDefsTests
    {
        [Fact]
        public void Licence_tier_sets_destinations_and_backup_types()
        {
            var features = new ApplicationFeatures();
            var s3 = features.Destinations.Items.Single(x => x.DestinationType == DestinationType.AmazonS3);
            Assert.Equal(LicenseType.Professional, s3.MinLicenseType);
            var ftp = features.Destinations.Items.Single(x => x.DestinationType == DestinationType.Ftp);
            Assert.Equal(2, ftp.ExtendedFeatures.Count);

            var free = features.ObjectBackup.Items.Single(x => x.LicenseType == LicenseType.Free);
            Assert.DoesNotContain(ObjectBackupType.DatabaseDiff, free.ObjectBackupTypes);
            Assert.Equal(2u, free.ObjectTypeLimits.Single(x => x.ObjectType == ObjectType.Database).Limit);
            var pro = features.ObjectBackup.Items.Single(x => x.LicenseType == LicenseType.Professional);
            Assert.Contains(ObjectBackupType.DatabaseTranLog, pro.ObjectBackupTypes);
        }

        [Fact]
        public void Licence_rank_comes_from_the_number_attribute()
        {
            Assert.Equal(3, NumberAttribute.GetNumber(LicenseType.Trial));
            Assert.Equal(3, NumberAttribute.GetMax<LicenseType>());
            Assert.Null(NumberAttribute.GetNumber((LicenseType)42));
        }

        [Fact]
        public void S3_preset_gives_its_endpoints()
        {
            var wasabi = S3PresetFactory.GetPreset(S3PresetType.Wasabi);
            Assert.Null(wasabi.EndPoint);
            Assert.Equal(5, wasabi.EndPoints.Length);
            Assert.All(wasabi.EndPoints, e => Assert.StartsWith("https://", e.EndPoint));
            Assert.DoesNotContain(S3PresetFactory.Presetses, p => p.Type == S3PresetType.Aruba);
            Assert.Throws<ArgumentOutOfRangeException>(() => S3PresetFactory.GetPreset((S3PresetType)9));
        }
    }
}
