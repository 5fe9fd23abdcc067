/*
 * Serializable header of a balance. It holds the target app version, a timestamp and a signature.
 */
using FullSerializer;
using System;

[Serializable]
public class BalanceMetadata {
    public string forVersion;
    public long timestamp;
    public string signature;

    /// <summary>
    /// This string is part of the signed bytes; forVersion "1.0" with timestamp 5 gives "1.0-5".
    /// </summary>
    public string DataToSign { get { return string.Format("{0}-{1}", forVersion, timestamp); } }

    public bool IsValid {
        get {
            return !string.IsNullOrEmpty(forVersion) && !string.IsNullOrEmpty(signature);
        }
    }

    public string Version { get { return string.Format("{0}-{1}", forVersion, timestamp); } }

    public override string ToString() {
        return string.Format("[forVersion={0}, timestamp={1} ({2}), signature={3}]",
            forVersion, timestamp, timestamp.ToDateTimeFromUnixTimestamp(), signature);
    }
}
