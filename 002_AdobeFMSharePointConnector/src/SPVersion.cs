namespace Adobe.FM.SharePoint.Connector
{
    /// <summary>
    /// One version of a document as the server lists it
    /// </summary>
    public class SPVersion
    {
        public string CurrentVersion { get; set; }
        public string Url { get; set; }
        public string ModifiedBy { get; set; }
        public string Comment { get; set; }
        public string Modified { get; set; }
        public string Size { get; set; }

        /// <summary>
        /// Label the next major check in gives: "1.2" -> "2.0"
        /// </summary>
        public string NextMajorVersion
        {
            get
            {
                return (this.Major + 1) + ".0";
            }
        }

        /// <summary>
        /// Label the next minor check in gives: "1.2" -> "1.3"
        /// </summary>
        public string NextMinorVersion
        {
            get
            {
                return this.Major + "." + (this.Minor + 1);
            }
        }

        private int Major
        {
            get
            {
                int major;
                int.TryParse((this.CurrentVersion ?? "0").Split('.')[0], out major);
                return major;
            }
        }

        private int Minor
        {
            get
            {
                string[] parts = (this.CurrentVersion ?? "0").Split('.');
                int minor = 0;
                if (parts.Length > 1)
                {
                    int.TryParse(parts[1], out minor);
                }

                return minor;
            }
        }
    }
}
