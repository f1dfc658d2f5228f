using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;

namespace WPFExcelReport
{
    /// <summary>
    /// The base of the documents' data classes: the Oracle connection, the report server's client and the Excel agent.
    /// </summary>
    public class BaseFunction
    {
        public OracleConnection OracleDB;
        public OracleCommand orlReadCommand;
        public IntexReptServBLClient proxy;
        public ExcelAgent exAgent;

        public BaseFunction()
        {
        }

        public BaseFunction(Dictionary<string, object> DicGlobalPara)
        {
            exAgent = new ExcelAgent();
        }

        /// <summary>
        /// Sends the command's text through the report server and returns the DataSet it answers.
        /// </summary>
        public DataSet Connect2Proxy(OracleCommand command)
        {
            return proxy.GetData(command.CommandText);
        }
    }
}
