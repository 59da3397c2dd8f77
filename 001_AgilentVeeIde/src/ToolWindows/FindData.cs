/*
 * Holds one row of find results: four read-only text columns and a row number, filled one column
 * at a time through InsertData. The component-model attributes make Id the default property and
 * mark each property browsable and read-only with a description. A property grid or binding can
 * then show the values without editing them.
 */
namespace Agilent.Vee.Ide.ToolWindows
{
    #region FindData

    /// <summary>
    /// Stores find results for the data view.
    /// </summary>
    [System.ComponentModel.DefaultProperty("Id")]
    internal class FindData
    {
        #region Private Variables
        private int				m_id;
        private string			m_objectLocation;
        private string			m_objectTitle;
        private string			m_objectType;
        private string			m_TextFound;
        #endregion

        #region Constructor
        /// <summary>
        /// Leaves every field at its default: Id is 0 and all text columns are null until
        /// InsertData fills them.
        /// </summary>
        public FindData()
        {
            ;
        }
        #endregion

        #region Public Properties

        [System.ComponentModel.Browsable(true), System.ComponentModel.ReadOnly(true),
            System.ComponentModel.Description("Id"), System.ComponentModel.DefaultValue("0")]
        public int Id
        {
            get
            {
                return m_id;
            }
        }

        [System.ComponentModel.Description("Object Location"), System.ComponentModel.Browsable(true),
            System.ComponentModel.ReadOnly(true), System.ComponentModel.DefaultValue("")]
        public string ObjectLocation
        {
            get
            {
                return m_objectLocation;
            }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.ReadOnly(true),
            System.ComponentModel.Description("Object Title"), System.ComponentModel.DefaultValue("")]
        public string ObjectTitle
        {
            get
            {
                return m_objectTitle;
            }
        }

        [System.ComponentModel.Description("Object Type"), System.ComponentModel.ReadOnly(true),
            System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue("")]
        public string ObjectType
        {
            get
            {
                return m_objectType;
            }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.ReadOnly(true),
            System.ComponentModel.Description("Text Found"), System.ComponentModel.DefaultValue("")]
        public string TextFound
        {
            get
            {
                return m_TextFound;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Fills one column of the FindData object.
        /// </summary>
        /// <param name="id">Item number from the list</param>
        /// <param name="index">Column location where data is to be inserted.</param>
        /// <param name="data">Data string to be inserted int the column indicated by index</param>
        public void InsertData(int id, int index, string data)
        {
            // Each call overwrites the row number, so the id from the last call wins even if
            // earlier calls passed another.
            m_id = id;
            // Column indices are 0 location, 1 title, 2 type and 3 text found. For example,
            // InsertData(7, 1, "Main") sets Id to 7 and ObjectTitle to "Main" and leaves the other
            // columns untouched.
            switch (index)
            {
                case 3:
                    m_TextFound = data;
                    break;
                case 2:
                    m_objectType = data;
                    break;
                case 1:
                    m_objectTitle = data;
                    break;
                case 0:
                    m_objectLocation = data;
                    break;
                // Any other index changes only the row number.
                default:
                    break;
            }
        }
        #endregion
    }
    #endregion
}
