/*
 * Describes one list column: its names, known attribute kind, field type and read-only flag. It
 * also holds an optional choices object, which stays null until AddAttributeChoices sets it.
 */
namespace Adobe.FM.SharePoint.Connector
{
    internal class SPListAttribute : ISPListAttribute
    {
        private ISPAttributeChoices m_objChoices;

        public string Name { get; set; }
        public string DisplayName { get; set; }
        public SP_OBJECT_ATTRIBUTE Title { get; set; }
        public SP_LIST_FIELD_TYPE Type { get; set; }
        public bool ReadOnly { get; set; }

        public ISPAttributeChoices AttributeChoices
        {
            get
            {
                return this.m_objChoices;
            }
        }

        /// <summary>
        /// Replaces any choices set earlier rather than merging with them.
        /// </summary>
        public void AddAttributeChoices(ISPAttributeChoices choices)
        {
            this.m_objChoices = choices;
        }
    }
}
