// Stand-in for the Standard.Licensing library (namespace Standard.Licensing.Validation): the checks
// of a licence and the failures they report. The expiry check compares the licence's expiry date
// with the current time. The signature check cannot verify any signature here, so it fails for
// every licence: no licence is ever valid.
using System;
using System.Collections.Generic;

namespace Standard.Licensing.Validation
{
    public interface IValidationFailure
    {
        string Message { get; set; }
        string HowToResolve { get; set; }
    }

    public class GeneralValidationFailure : IValidationFailure
    {
        public string Message { get; set; }
        public string HowToResolve { get; set; }
    }

    public class LicenseExpiredValidationFailure : GeneralValidationFailure
    {
    }

    public class InvalidSignatureValidationFailure : GeneralValidationFailure
    {
    }

    /// <summary>
    /// The checks of one licence, in the order they were added. When limits the check added just
    /// before it to licences that match; And starts the next check.
    /// </summary>
    public class ValidationChain
    {
        private class Check
        {
            public Func<License, IValidationFailure> Run;
            public Predicate<License> Condition;
        }

        private readonly License license;
        private readonly List<Check> checks = new List<Check>();

        internal ValidationChain(License license)
        {
            this.license = license;
        }

        public ValidationChain ExpirationDate()
        {
            checks.Add(new Check
            {
                Run = lic => lic.Expiration > DateTime.Now ? null : new LicenseExpiredValidationFailure
                {
                    Message = "Licensing for this product has expired!",
                    HowToResolve = "Your license is expired. Please contact your distributor/vendor to renew the license."
                }
            });
            return this;
        }

        /// <summary>
        /// Checks the licence's signature against the public key. No signature can be verified by
        /// this stand-in, so this check fails for every licence.
        /// </summary>
        public ValidationChain Signature(string publicKey)
        {
            checks.Add(new Check
            {
                Run = lic => new InvalidSignatureValidationFailure
                {
                    Message = "License signature validation error!",
                    HowToResolve = "The license signature and data does not match. This usually happens when a license file is corrupted or has been altered."
                }
            });
            return this;
        }

        public ValidationChain When(Predicate<License> predicate)
        {
            checks[checks.Count - 1].Condition = predicate;
            return this;
        }

        public ValidationChain And()
        {
            return this;
        }

        /// <summary>Runs the checks and returns their failures; none means a valid licence.</summary>
        public IEnumerable<IValidationFailure> AssertValidLicense()
        {
            var failures = new List<IValidationFailure>();
            foreach (Check check in checks)
            {
                if (check.Condition != null && !check.Condition(license))
                    continue;
                IValidationFailure failure = check.Run(license);
                if (failure != null)
                    failures.Add(failure);
            }
            return failures;
        }
    }
}
