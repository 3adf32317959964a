/*
 * Describes, for each license, how many objects of each kind may be backed up and which backup
 * kinds are offered. ObjectTypeLimitRecord holds a count and an interval for one object type.
 * ObjectBackupFeatureRecord groups those limits with the allowed backup types for one license.
 * ObjectBackupFeature builds the whole table once per instance on the first read of Items, guarded
 * by a volatile field and a double-checked lock.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Net.Tortevik.PRINORA.Defs.Lic
{
	public enum ObjectBackupType : byte
	{
		Unknown = 0,
		DatabaseFull = 1,
		DatabaseDiff = 2,
		DatabaseTranLog = 3,
		FolderFull = 4
	}

	public enum ObjectType : byte
	{
		Unknown = 0,
		Database = 1,
		/// <summary>
		/// Folder is 4, the same number as ObjectBackupType.FolderFull, and values 2 and 3 are not
		/// used here.
		/// </summary>
		Folder = 4
	}

	public struct ObjectTypeLimitRecord
	{
		/// <summary>
		/// The table passes null for both limit and interval wherever it sets no count or interval.
		/// </summary>
		public ObjectTypeLimitRecord(ObjectType objectType, uint? limit, TimeSpan? interval)
		{
			ObjectType = objectType;
			Limit = limit;
			Interval = interval;
		}

		public ObjectType ObjectType { get; }

		public uint? Limit { get; }

		public TimeSpan? Interval { get; }
	}

	public struct ObjectBackupFeatureRecord
	{
		/// <summary>
		/// Both lists are wrapped read-only without copying, so records built from the same array
		/// share that array.
		/// </summary>
		public ObjectBackupFeatureRecord(LicenseType licenseType, IList<ObjectTypeLimitRecord> objectTypeLimits, IList<ObjectBackupType>objectBackupTypes)
		{
			LicenseType = licenseType;
			ObjectTypeLimits = new ReadOnlyCollection<ObjectTypeLimitRecord>(objectTypeLimits);
			ObjectBackupTypes = new ReadOnlyCollection<ObjectBackupType>(objectBackupTypes);
		}

		public LicenseType LicenseType { get; }

		public ReadOnlyCollection<ObjectTypeLimitRecord> ObjectTypeLimits { get; }

		public ReadOnlyCollection<ObjectBackupType> ObjectBackupTypes { get; }
	}

	public class ObjectBackupFeature : IFeatureDescription
	{
		private readonly object _syncRoot;

		private volatile ReadOnlyCollection<ObjectBackupFeatureRecord> _items;

		public ObjectBackupFeature()
		{
			_syncRoot = new object();
		}

		public LicenseType MinLicenseType => LicenseType.Free;

		public ReadOnlyCollection<ObjectBackupFeatureRecord> Items
		{
			get
			{
				if (_items == null)
				{
					lock (_syncRoot)
					{
						if (_items == null)
						{
							// Free and Lite get only full database and full folder backups, while
							// the other tiers also get differential and transaction log backups.
							var defaultObjectBackupTypes = new[]
								{
									ObjectBackupType.DatabaseFull,
									ObjectBackupType.FolderFull
								};

							var whenProLicObjectBackupTypes = new[]
								{
									ObjectBackupType.DatabaseFull,
									ObjectBackupType.DatabaseDiff,
									ObjectBackupType.DatabaseTranLog,
									ObjectBackupType.FolderFull
								};

							// Standard, Professional and Trial share these arrays and set no limit
							// on either object type.
							var whenProLicObjectTypesLimit = new[]
								{
									new ObjectTypeLimitRecord(ObjectType.Database, null, null),
									new ObjectTypeLimitRecord(ObjectType.Folder, null, null),
								};

							// Each of the six license types has exactly one record, in the order
							// Free, Lite, Standard, Professional, ProfessionalOneDb, Trial.
							_items = new ReadOnlyCollection<ObjectBackupFeatureRecord>(new[]
								{
									new ObjectBackupFeatureRecord(LicenseType.Free, new[]
										{
											new ObjectTypeLimitRecord(ObjectType.Database, limit: 2, interval:TimeSpan.FromDays(1)),
											new ObjectTypeLimitRecord(ObjectType.Folder, null, null),
										}, defaultObjectBackupTypes),
									new ObjectBackupFeatureRecord(LicenseType.Lite, new[]
										{
											new ObjectTypeLimitRecord(ObjectType.Database, limit: 5, interval:TimeSpan.FromDays(1)),
											new ObjectTypeLimitRecord(ObjectType.Folder, null, null),
										}, defaultObjectBackupTypes),
									new ObjectBackupFeatureRecord(LicenseType.Standard, whenProLicObjectTypesLimit, whenProLicObjectBackupTypes),
									new ObjectBackupFeatureRecord(LicenseType.Professional, whenProLicObjectTypesLimit, whenProLicObjectBackupTypes),
									new ObjectBackupFeatureRecord(LicenseType.ProfessionalOneDb, new[]
										{
										new ObjectTypeLimitRecord(ObjectType.Database, limit: 1, interval: TimeSpan.FromDays(1)),
											new ObjectTypeLimitRecord(ObjectType.Folder, null, null),
										}, whenProLicObjectBackupTypes),
									new ObjectBackupFeatureRecord(LicenseType.Trial, whenProLicObjectTypesLimit, whenProLicObjectBackupTypes),
								});
						}
					}
				}
				return _items;
			}
		}
    }
}
