/*
 * Defines what an S3-compatible storage preset exposes, the byte enum that names each preset, and
 * a factory that builds presets. Presetses yields new Custom, Google Cloud and Wasabi objects each
 * time it is enumerated. GetPreset also maps Aruba and throws for any other value. Every call
 * creates a new object, so cached data such as Wasabi's endpoint list belongs to one instance
 * only.
 */
using System;
using System.Collections.Generic;

using Net.Tortevik.PRINORA.Defs.Destination.S3Compatible.Presets;

namespace Net.Tortevik.PRINORA.Defs.Destination.S3Compatible
{
    public interface IS3PresetData
    {
        S3PresetType Type { get; }

        string EndPoint { get; }


        /// <summary>
        /// Named endpoints to choose from, or null when the preset has no list.
        /// </summary>
        S3EndpointInfo[] EndPoints { get; }

        bool? AllowMultipartUpload { get;  }

        string SignatureVersion { get; }
    }

    public enum S3PresetType : byte
    {
        Custom = 0,
        GoogleCloudStorage = 1,
        Wasabi = 2,
        Aruba = 3,
    }

    public static class S3PresetFactory
    {
        /// <summary>
        /// Aruba is not yielded here, so it can only be reached through GetPreset.
        /// </summary>
        public static IEnumerable<IS3PresetData> Presetses
        {
            get
            {
                yield return new CustomS3Preset();
                yield return new GoogleCloudS3Preset();
                yield return new WasabiPreset();
            }
        }

        public static IS3PresetData GetPreset(S3PresetType s3PresetType)
        {
            switch (s3PresetType)
            {
                case S3PresetType.Custom:
                    return new CustomS3Preset();
                case S3PresetType.GoogleCloudStorage:
                    return new GoogleCloudS3Preset();
                case S3PresetType.Wasabi:
                    return new WasabiPreset();
                case S3PresetType.Aruba:
                    return new ArubaS3Preset();
                default:
                    throw new ArgumentOutOfRangeException(nameof(s3PresetType), s3PresetType, $@"{s3PresetType} is not supported.");
            }
        }
    }
}
