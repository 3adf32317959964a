/*
 * Decides at run time whether the application may run under its license file. CheckLicense
 * decrypts License.lic from the data folder, loads it with Standard.Licensing, and checks
 * signature and expiry; it then checks device binding for standard licenses and compares the
 * licensed version with the running assembly. Results go into shared CurrentSettings_v2 fields,
 * and the DemoLicense counter is saved through Configuration_v2 under a per-machine key. A license
 * carrying the First feature is replaced on disk by a newly signed 30-day trial, which bumps that
 * counter. ViUhuEli later reads the counter to warn about long demo use.
 */
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.SpecialMethods;
using Standard.Licensing;
using Standard.Licensing.Validation;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace LormeVan
{
    public class Licensing
    {
        /// <summary>
        /// Reads only the in-memory DemoLicense counter. A value of 2 logs one warning text, 3 or
        /// more logs a harsher one, and 0, 1 or negative values log nothing. The counter is raised
        /// each time CheckLicense issues a fresh trial and reset to 0 when a full license passes
        /// the version check.
        /// </summary>
        public static void ViUhuEli()
        {
            if (CurrentSettings_v2.DemoLicense == 2)
            {
                AppLogs.MessageLog(@"Вы видите данное сообщение, так как используете демо период больше установленного времени. Обратитесь к специалисту для решения данного вопроса.", ELogStatus.Warning, true);
            }
            else if (CurrentSettings_v2.DemoLicense >= 3)
            {
                AppLogs.MessageLog(@"Вы видите данное сообщение, так как используете демо период больше установленного времени. В будущей поддержке может быть отказано.", ELogStatus.Warning, true);
            }
        }

        /// <summary>
        /// Returns true only when the license passes every check. On rejection it returns false
        /// after logging, and isOpenMessage is passed to each log call. LicenseName is filled with
        /// a display name once the license type is known. A missing file or any exception exits the
        /// WinForms application as well as returning false.
        /// </summary>
        public static bool CheckLicense(out string LicenseName, bool isOpenMessage = true)
        {
            LicenseName = string.Empty;
            try
            {
                License license = License.Load(Crypto.Decrypt
                    (System.IO.File.ReadAllText(Paths.PathDataApp + "License.lic"), "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER16", Crypto.KeySize.Bits256));

                // Set before any validation, so the email is stored even for a license that is
                // later rejected.
                CurrentSettings_v2.ClientEmail = license.Customer.Email;
                if (license.Type == LicenseType.Standard)
                {
                    LicenseName = @"Стандартная лицензия";
                    // Expiry is checked only for Standard licenses, and the signature is checked
                    // against the embedded public key. Any returned failure means rejection.
                    if (license.Validate()
                        .ExpirationDate()
                        .When(lic => lic.Type == LicenseType.Standard)
                        .And()
                        .Signature("MFkwEwYHKoZIzj0CAQYIKoZIzj0DAQcDQgAEbbH6qUTKQdVhStEGEUxnY938JglmB3eZ8FCems5xbY+LP6f8Xhu/WOaVLaw80knpYiSCq3SSK9Fij9RZKY0Dsg=="
                        ).AssertValidLicense().Any())
                    {
                        AppLogs.MessageLog(@"Данная лицензия не проходит проверку подлинности!", ELogStatus.Error, isOpenMessage);
                        return false;
                    }
                    else
                    {
                        
                        // The binding is enforced only when both values are non-empty. A license
                        // without DeviceID, or a machine whose fingerprint yields an empty
                        // DeviceID, skips the comparison.
                        string DeviceID = license.ProductFeatures.Get("DeviceID");
                        string CurrentDevice = Licensing.DeviceID;
                        if (!string.IsNullOrWhiteSpace(DeviceID) && !string.IsNullOrWhiteSpace(CurrentDevice))
                        {
                            if (DeviceID != CurrentDevice)
                            {
                                AppLogs.MessageLog(@"Данная лицензия привязано к другому устройству. Использование на текущем устройстве не возможно.", ELogStatus.Error, isOpenMessage);
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    // This branch takes every non-Standard type. Expiry is evaluated only for
                    // Trial, so other types here get only the signature check.
                    IValidationFailure[] LicenseStatus =
                        license.Validate()
                        .ExpirationDate()
                        .When(lic => lic.Type == LicenseType.Trial)
                        .And()
                        .Signature
                           (
                            "MFkwEwYHKoZIzj0CAQYIKoZIzj0DAQcDQgAEbbH6qUTKQdVhStEGEUxnY938JglmB3eZ8FCems5xbY+LP6f8Xhu/WOaVLaw80knpYiSCq3SSK9Fij9RZKY0Dsg=="
                            )
                            .AssertValidLicense()
                            .ToArray<IValidationFailure>();
                    if (LicenseStatus.Any())
                    {
                        // Only the first failure is inspected, and it is matched by class name. An
                        // expired trial gets the purchase message forwarded to SendLicenceMessage,
                        // and any other failure is treated as a forged license.
                        if (LicenseStatus.First().GetType().Name == "LicenseExpiredValidationFailure")
                        {
                            CurrentSettings_v2.LicenseStatus = false;
                            AppLogs.SendLicenceMessage(AppLogs.MessageLog(@"К сожалению время использования демо-периода подошло к концу. Для продолжения работы пожалуйста приобретите лицензию.", ELogStatus.Error, isOpenMessage));
                        }
                        else
                        {
                            CurrentSettings_v2.LicenseStatus = false;
                            AppLogs.MessageLog(@"Данная лицензия не проходит проверку подлинности!", ELogStatus.Error, isOpenMessage);
                        }
                        return false;
                    }
                    else
                    {
                        // Warns within a week of expiry. For example, a trial expiring in 5 days
                        // satisfies Expiration < Now + 7 days and logs the reminder but is still
                        // accepted.
                        if (license.Expiration < DateTime.Now.AddDays(7))
                            AppLogs.MessageLog($"Демо-период использования скоро [{license.Expiration}] подойдёт к концу. Пожалуйста не забудьте заблаговременно приобрести лицензию.", ELogStatus.Warning, isOpenMessage);

                        LicenseName = @"Демо лицензия";
                    }
                }
                CurrentSettings_v2.LicenseName = LicenseName;
                // With no product features there is no version to compare, so the license is
                // accepted as it stands.
                if (license.ProductFeatures == null)
                    return true;
                else
                {
                    // The builder below adds no product features, so the rewritten file carries no
                    // First. The next run therefore takes the ordinary trial path.
                    if (!string.IsNullOrWhiteSpace(license.ProductFeatures.Get("First")))
                    {
                        var builderFirst = License.New()
                                .WithUniqueIdentifier(Guid.NewGuid())
                                .As(LicenseType.Trial);

                        license = builderFirst.ExpiresAt(DateTime.Now.AddDays(30)).LicensedTo("Демо период", "Демо период")
                                    .CreateAndSignWithPrivateKey("PRIVATE_KEY_PLACEHOLDER", "PRIVATE_KEY_PASSWORD_PLACEHOLDER");
                        System.IO.File.WriteAllText(Paths.PathDataApp + "License.lic", Crypto.Encrypt(license.ToString(), "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER16", Crypto.KeySize.Bits256), Encoding.UTF8);
                        AppLogs.SendLicenceMessage("Сформирована демо лицензия");

                        CurrentSettings_v2.DemoLicense++;
                        // The key combines the DisplayAreaIndex parameter name with the machine
                        // name, so the counter is kept per machine.
                        Configuration_v2.AddUpdate($"{Configuration_v2.ControlParamName.DisplayAreaIndex}:{Environment.MachineName}", CurrentSettings_v2.DemoLicense.ToString());

                        LicenseName = @"Демо лицензия";
                        CurrentSettings_v2.LicenseName = LicenseName;
                        return true;
                    }

                    // Needs numeric dot-separated parts. A missing part at an index that gets
                    // read, or non-numeric text, throws and ends in the general catch, which exits
                    // the application.
                    string[] LicenseVersion = license.ProductFeatures.Get("Version").Split('.');
                    int Major = Assembly.GetExecutingAssembly().GetName().Version.Major;
                    int Minor = Assembly.GetExecutingAssembly().GetName().Version.Minor;
                    int Build = Assembly.GetExecutingAssembly().GetName().Version.Build;

                    // The three checks reject a licensed Major.Minor.Build lower than the
                    // assembly's, comparing part by part. With assembly 2.3.5, "2.3.4" is
                    // rejected, while "2.4.0" and "3.0.0" pass.
                    if (Convert.ToInt32(LicenseVersion[0]) < Major)
                    {
                        CurrentSettings_v2.LicenseStatus = false;
                        AppLogs.MessageLog(@"Выбранная лицензия не подходит для текущей версии. При обновлении версии требуется получить код обновления.", ELogStatus.Error, isOpenMessage);
                        return false;
                    }
                    else
                    {
                        if (Convert.ToInt32(LicenseVersion[0]) == Major && Convert.ToInt32(LicenseVersion[1]) < Minor)
                        {
                            CurrentSettings_v2.LicenseStatus = false;
                            AppLogs.MessageLog(@"Выбранная лицензия не подходит для текущей версии. При обновлении версии требуется получить код обновления.", ELogStatus.Error, isOpenMessage);
                            return false;
                        }
                        else
                        {
                            if (Convert.ToInt32(LicenseVersion[0]) == Major && Convert.ToInt32(LicenseVersion[1]) == Minor &&
                                Convert.ToInt32(LicenseVersion[2]) < Build)
                            {
                                CurrentSettings_v2.LicenseStatus = false;
                                AppLogs.MessageLog(@"Выбранная лицензия не подходит для текущей версии. При обновлении версии требуется получить код обновления.", ELogStatus.Error, isOpenMessage);
                                return false;
                            }
                            else
                            {
                                // A full license that passes clears the demo counter and saves it,
                                // which silences ViUhuEli's warnings.
                                CurrentSettings_v2.DemoLicense = 0;
                                Configuration_v2.AddUpdate($"{Configuration_v2.ControlParamName.DisplayAreaIndex}:{Environment.MachineName}", CurrentSettings_v2.DemoLicense.ToString());
                                return true;
                            }
                        }
                    }
                }
            }
            catch (FileNotFoundException)
            {
                CurrentSettings_v2.LicenseStatus = false;
                AppLogs.MessageLog("Файл лицензии не обнаружен.\nЕсли вы удалили файл License.lic случайно попробуйте его восстановить, если не получилось обратитесь к специалисту.", ELogStatus.Error, isOpenMessage);
                // Exit is requested before returning, so callers still receive false while the
                // message loop shuts down.
                System.Windows.Forms.Application.Exit();
                return false;
            }
            catch (Exception e)
            {
                CurrentSettings_v2.LicenseStatus = false;
                AppLogs.MessageLog(e, @"Файл лицензии поврежден. Рекомендуем обратиться к специалисту.", ELogStatus.Error, isOpenMessage);
                System.Windows.Forms.Application.Exit();
                return false;
            }
        }

        /// <summary>
        /// Builds a longer identifier: the raw fingerprint followed by the encrypted assembly
        /// version. When the fingerprint is at least 39 characters, its first 39 characters equal
        /// DeviceID below. Any exception, including Clipboard use off an STA thread, is logged as
        /// Critical and yields an empty string.
        /// </summary>
        public static string GetDeviceID(bool IsClipboard = true)
        {
            try
            {
                string DeviceID = FingerPrint.Value();
                if (string.IsNullOrEmpty(DeviceID))
                    return string.Empty;
                else
                {
                    string device = DeviceID + Crypto.Encrypt(Assembly.GetExecutingAssembly().GetName().Version.ToString(), "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER16", Crypto.KeySize.Bits256);
                    if (IsClipboard)
                    {
                        if (!string.IsNullOrWhiteSpace(device))
                        {
                            System.Windows.Forms.Clipboard.Clear();
                            System.Windows.Forms.Clipboard.SetText(device);
                        }
                    }
                    return device;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, string.Empty, ELogStatus.Critical, false, true);
                return string.Empty;
            }
        }

        /// <summary>
        /// Truncates the fingerprint to 39 characters, and this value is compared against a
        /// license's DeviceID feature. A fingerprint shorter than 39 makes Substring throw, and the
        /// catch returns empty, so CheckLicense then skips device binding.
        /// </summary>
        public static string DeviceID
        {
            get
            {
                try
                {
                    string DeviceID = FingerPrint.Value();
                    if (string.IsNullOrEmpty(DeviceID))
                        return string.Empty;
                    else
                        return DeviceID.Substring(0, 39);
                }
                catch (Exception e)
                {
                    AppLogs.MessageLog(e, string.Empty, ELogStatus.Critical, false, true);
                    return string.Empty;
                }
            }
        }
    }
}
