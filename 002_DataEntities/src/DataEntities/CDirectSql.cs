namespace DataEntities
{
    /// <summary>
    /// This entity will have Delete operation, since it is an entity, that we are
    /// not interested in retrieving data into QB/POS.
    /// We want it in this form, so we can make use of other entities functionality
    /// Processor::processForDelete with a Delete able entity.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CDirectSql : CDataEntity
    {
        private string sqlString;

        // Methods.
        public CDirectSql(string sqlStr)
            : base("Dummy", "Delete")
        {
            sqlString = sqlStr;
        }

        /// <summary>
        /// The SQL string is used as the whole command text with no parameters, so any values must
        /// already be inside it.
        /// </summary>
        public override System.Data.Odbc.OdbcCommand prepareCommand(System.Data.Odbc.OdbcCommand cmdToUse)
        {
            if (cmdToUse == null)
                return null;

            cmdToUse.Parameters.Clear();

            cmdToUse.CommandText = sqlString;

            return cmdToUse;
        }
    }
}
