/*
 * Loads every row of FINISHING_ORDER through the proxy, re-decodes the text of three columns and
 * returns the rows in a new DataSet. BuildData builds a plain SELECT command on OracleDB and
 * passes it to Connect2Proxy. It then names the first returned table and rewrites the three
 * columns row by row before merging everything into newDs. Any exception is logged, and the caller
 * gets whatever newDs holds at that point, which may be an empty DataSet.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Data;
using System.Data.OleDb;
using System.Data.OracleClient;

using ReflectionStudio.Core.Events;

namespace WPFExcelReport
{
    public class TECHWS05Data : BaseFunction
    {
        public TECHWS05Data()
        {
        }
        public TECHWS05Data(Dictionary<string, object> DicGlobalPara)
            : base(DicGlobalPara)
        {

        }

        public DataSet BuildData()
        {
            DataSet newDs = new DataSet();
            DataSet tempt = new DataSet();
            try
            {

                orlReadCommand = OracleDB.CreateCommand();
                orlReadCommand.CommandText = "SELECT * FROM FINISHING_ORDER ";

                tempt = Connect2Proxy(orlReadCommand);

                // With no tables returned, the renaming and re-decoding are skipped and an empty
                // set is merged, so the caller gets an empty DataSet.
                if (tempt.Tables.Count > 0)
                {
                    tempt.Tables[0].TableName = "FINISHING_ORDER";

                    String colName;
                    Encoding latin1 = Encoding.GetEncoding("ISO-8859-1"); 
                    Encoding gb2312 = Encoding.GetEncoding("gb2312"); 

                    foreach (DataRow dr in tempt.Tables["FINISHING_ORDER"].Rows) 
                    {
                        colName = "ABPBESCHICH";
                        // Each value is trimmed, turned back into its ISO-8859-1 bytes, and those
                        // bytes are read as GB2312. This recovers Chinese text that was decoded
                        // one byte per character. A DBNull becomes an empty string, and a missing
                        // column makes the indexer throw into the catch below.
                        dr[colName] = gb2312.GetString(latin1.GetBytes(dr[colName].ToString().Trim()));
                        
                        colName = "COMPOSITION";
                        dr[colName] = gb2312.GetString(latin1.GetBytes(dr[colName].ToString().Trim()));

                        colName = "FACTORY";
                        dr[colName] = gb2312.GetString(latin1.GetBytes(dr[colName].ToString().Trim())); 
                    }
                     
                }
                newDs.Merge(tempt);
            }
            catch (Exception err)
            {
                Tracer.Error(err.StackTrace, err);
            }
            return newDs;
        }

    }
}
