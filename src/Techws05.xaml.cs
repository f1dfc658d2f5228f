/*
 * Provides a WPF page that queries finishing orders into a grid and exports them to Excel. SetUp
 * must run before either button is used. It takes the Oracle connection, the parameter DataSet and
 * the proxy from the dictionary, then builds m_Data for queries and m_rpt for export.
 * btnQuery_Click replaces setUI with the result of BuildData and binds it to MasterData.
 * btnReport_Click hands that same setUI to the report, so an export always writes whatever the
 * last query loaded.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

//-----for OracleClient
using System.Data;
using System.Data.OleDb;
using System.Data.OracleClient;

using ReflectionStudio.Components.UserControls;
using ReflectionStudio.Core.Events;
using ReflectionStudio.Core.Helpers;

namespace WPFExcelReport
{
    /// <summary>
    /// Techws05.xaml 的交互逻辑
    /// </summary>
    public partial class TECHWS05 : DocumentBase
    {
        public OracleConnection OracleDB;
        public OracleCommand orlReadCommand = new OracleCommand();
        public IntexReptServBLClient proxy;
        Dictionary<string, object> dicParamater;
        public DataSet setUI = new DataSet();
        public DataSet dsResult;
        public DataSet dsParamaters;
        TECHWS05Data m_Data;
        TECHWS05Data m_DataX;
        TECHWS05Report m_rpt;

        public TECHWS05()
        {
            InitializeComponent();
            this.Name = "后整理订单工艺表";
        }
        private void ItemsControls_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
        public override void SetUp(Dictionary<string, object> dicParamater)
        {
            base.SetUp(dicParamater);
            this.InitializeComponent();
            this.dicParamater = dicParamater;
            this.OracleDB = (OracleConnection)dicParamater["OracleDB"];
            this.dsParamaters = (DataSet)dicParamater["dsParamaters"];
            proxy = (IntexReptServBLClient)dicParamater["proxy"];

            this.orlReadCommand = this.OracleDB.CreateCommand();
            this.orlReadCommand.Parameters.Add("OrdNum", OracleType.NVarChar).Value = "";

            // The parameterless constructor is used here, so the connection and proxy are assigned
            // by hand.
            m_Data = new TECHWS05Data();
            m_Data.OracleDB = this.OracleDB;
            m_Data.proxy = proxy;

            m_rpt = new TECHWS05Report(dicParamater);
        }
        private void InitDataBinding()
        {
            try
            {
                // TryFindResource returns null when no resource named setUI exists, and a new
                // DataSet is then used. Clearing the tables makes each query start from an empty
                // schema.
                this.setUI = (DataSet)this.TryFindResource("setUI");
                if (this.setUI == null) { this.setUI = new DataSet(); }
                this.setUI.Tables.Clear();
                this.setUI.AcceptChanges();
            }
            catch (Exception err)
            {
                Tracer.Error(err.StackTrace, err);
            }

        }

        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            InitDataBinding();
            try
            {
                DataSet tempt = new DataSet();
                // The using block disposes the operation object even when BuildData throws.
                using (var mouse = new LongOperation(this, "读取符合条件的记录"))
                {
                    tempt = m_Data.BuildData();// 由本函式取代此區塊進行工作.
                    // If BuildData caught an error, the merged set is empty and the grid shows no
                    // rows.
                    setUI.Clear();
                    setUI.Merge(tempt);
                    this.MasterData.DataContext = this.setUI;
                }
            }
            catch (Exception err)
            {
                Tracer.Error(err.StackTrace, err);
            }
        }

        private void btnReport_Click(object sender, RoutedEventArgs e)
        {
            // A fresh TECHWS05Data built from the page's parameters supplies the exAgent used for
            // this export. m_rpt keeps everything else it received in SetUp.
            m_DataX = new TECHWS05Data(dicParamater);
            m_DataX.OracleDB = OracleDB;
            m_DataX.proxy = proxy;
            m_rpt.exAgent = m_DataX.exAgent;
            // The report reads setUI directly, so without a prior query it has no FINISHING_ORDER
            // table to write.
            m_rpt.dsSource = setUI;
            m_rpt.REPORT2EXCEL("EXCEL");
        }

    }
}
