using System;
using System.Data.Common;
using System.IO;
using WebiDEAL.Models;
using Xunit;

namespace NRDiDEAL.Tests
{
    /// <summary>
    /// The "Excel To Sql Server" job's source: provider 1012 of the tool's shipped data, as the button's ClsSqlQuerys reads it.
    /// </summary>
    public class ExcelProviderTests
    {
        [Fact]
        public void Provider1012IsTheShippedWorkbook()
        {
            ClsProviderModel provider = new ClsProviderModel().FunPubSelectProviders("1012");
            Assert.Equal("EXCEL", provider.PropPubStrProviderType.ToUpper());
            string workbook = (string)new DbConnectionStringBuilder { ConnectionString = provider.PropPubStrConnectionString }["Data Source"];
            Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, workbook.Replace('\\', '/'))), workbook);
        }
    }
}
