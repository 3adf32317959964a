/*
 * Groups the license feature descriptions and creates each one on first access. Every getter uses
 * the same double-checked pattern over one shared lock object. It reads a volatile field without
 * locking, and only when that field is null does it take the lock, check again and create the
 * feature. Each ApplicationFeatures instance therefore hands out one object per feature.
 */
namespace Net.Tortevik.PRINORA.Defs.Lic
{
    public class ApplicationFeatures
	{
		public ApplicationFeatures()
		{
			// All five getters lock on this one object, which is assigned here rather than where
			// the field is declared at the end of the class.
			_syncRoot = new object();
		}

		private volatile ObjectBackupFeature _objectBackup;

		public ObjectBackupFeature ObjectBackup
		{
			get
			{
				if (_objectBackup == null)
				{
					lock (_syncRoot)
					{
						// The second check keeps a thread that waited on the lock from replacing
						// the object another thread has just created.
						if (_objectBackup == null)
						{
							_objectBackup = new ObjectBackupFeature();
						}
					}
				}

				return _objectBackup;
			}
		}

		#region ObjectEncryption feature

		private volatile ObjectEncryptionFeature _objectEncryption;

		public ObjectEncryptionFeature ObjectEncryption
		{
			get
			{
				if (_objectEncryption == null)
				{
					lock (_syncRoot)
					{
						if (_objectEncryption == null)
						{
							_objectEncryption = new ObjectEncryptionFeature();
						}
					}
				}
				return _objectEncryption;
			}
		}

		#endregion ObjectEncryption feature

		#region Destinations feature

		private volatile DestinationsFeature _destinations;

		public DestinationsFeature Destinations
		{
			get
			{
				if (_destinations == null)
				{
					lock (_syncRoot)
					{
						if (_destinations == null)
						{
							_destinations = new DestinationsFeature();
						}
					}
				}
				return _destinations;
			}
		}

		#endregion Destinations feature

		#region EmailNotification feature

		private volatile EmailNotificationFeature _emailNotification;

		public EmailNotificationFeature EmailNotification
		{
			get
			{
				if (_emailNotification == null)
				{
					lock (_syncRoot)
					{
						if (_emailNotification == null)
						{
							_emailNotification = new EmailNotificationFeature();
						}
					}
				}
				return _emailNotification;
			}
		}

		#endregion EmailNotification feature

		#region NeedToCheckVersion feature

		private volatile NeedToCheckVersionFeature _needToCheckVersion;

		public NeedToCheckVersionFeature NeedToCheckVersion
		{
			get
			{
				if (_needToCheckVersion == null)
				{
					lock (_syncRoot)
					{
						if (_needToCheckVersion == null)
						{
							_needToCheckVersion = new NeedToCheckVersionFeature();
						}
					}
				}
				return _needToCheckVersion;
			}
		}

		#endregion NeedToCheckVersion feature

		private readonly object _syncRoot;
	}
}
