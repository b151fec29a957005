/// <summary>
/// Holds compile-time constants describing this build's version, origin and source control
/// revision.
/// </summary>
public static class BuildInfo
{
    public const string VersionMajorNumber = "1";
    public const string VersionMinorNumber = "0";
    public const string VersionBuildNumber = "108";
    /// <summary>
    /// Matches the major, minor and build numbers above, joined with dots.
    /// </summary>
    public const string Version = "1.0.108";
    public const string BuildTimestamp = "202107281654";
    public const string BuildMachine = "buildhost1.example";
    public const string BuildType = "MERGE";
    public const string BuildSCMRevision = "58ab7db6";
}
