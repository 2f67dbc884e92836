namespace PELRIMEX.API
{
    /// <summary>
    /// A four-part file version, compared part by part.
    /// </summary>
    public struct ExeVersion
    {
        private readonly int Major;
        private readonly int Minor;
        private readonly int Build;
        private readonly int Private;

        public ExeVersion(int major, int minor, int build, int @private)
        {
            Major = major;
            Minor = minor;
            Build = build;
            Private = @private;
        }

        private static int Compare(ExeVersion a, ExeVersion b)
        {
            if (a.Major != b.Major) return a.Major.CompareTo(b.Major);
            if (a.Minor != b.Minor) return a.Minor.CompareTo(b.Minor);
            if (a.Build != b.Build) return a.Build.CompareTo(b.Build);
            return a.Private.CompareTo(b.Private);
        }

        public static bool operator ==(ExeVersion a, ExeVersion b) { return Compare(a, b) == 0; }
        public static bool operator !=(ExeVersion a, ExeVersion b) { return Compare(a, b) != 0; }
        public static bool operator <(ExeVersion a, ExeVersion b) { return Compare(a, b) < 0; }
        public static bool operator >(ExeVersion a, ExeVersion b) { return Compare(a, b) > 0; }

        public override bool Equals(object obj)
        {
            // This agrees with ==, so Equals and the operators never disagree.
            return obj is ExeVersion && this == (ExeVersion)obj;
        }

        public override int GetHashCode()
        {
            // In the default unchecked context this wraps on overflow. Equal versions still give
            // equal hashes.
            return ((Major * 397 + Minor) * 397 + Build) * 397 + Private;
        }

        public override string ToString()
        {
            return Major + "." + Minor + "." + Build + "." + Private;
        }
    }
}
