/*
 * Describes one list column: its attribute name, labels, value type and read-only, multi-line and
 * multi-choice flags. The choices start null and are set only through AddAttributeChoices.
 */
namespace Adobe.FM.SharePoint.Connector
{
    internal class SPAttribute : ISPAttribute
    {
        private ISPAttributeChoices m_objChoices;

        public SP_OBJECT_ATTRIBUTE Name { get; set; }
        public string Label { get; set; }
        public string DisplayName { get; set; }
        public SP_OBJECT_ATTRIBUTE_TYPE Type { get; set; }
        public bool IsReadOnly { get; set; }
        public bool IsMultiLine { get; set; }
        public bool IsMultiChoice { get; set; }

        public ISPAttributeChoices AttributeChoices
        {
            get
            {
                return this.m_objChoices;
            }
        }

        /// <summary>
        /// Replaces any earlier choices rather than merging with them; passing null clears them
        /// again.
        /// </summary>
        public void AddAttributeChoices(ISPAttributeChoices choices)
        {
            this.m_objChoices = choices;
        }
    }
}
