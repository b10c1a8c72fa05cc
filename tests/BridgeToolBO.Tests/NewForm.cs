using System;
using System.IO;
using BridgeTool.BO;
using Xunit;

namespace BridgeToolBO.Tests
{
    public abstract partial class SeedData
    {
        /// <summary>
        /// Registers a form as the form screen does: its folders and taxonomy copy (ManageFormBAL
        /// makes them), then
        /// Form.SaveFormDetails with two templates given as Excel's 1-based column of names.
        /// </summary>
        protected void NewForm(string name, string formRoot, string periodType)
        {
            foreach (string dir in new[] { "Maps", "Exec", "DataSource" })
                Directory.CreateDirectory(DataFile(formRoot + @"\" + dir));
            Array templates = Array.CreateInstance(typeof(object), new[] { 2, 1 }, new[] { 1, 1 });
            templates.SetValue("Sheet A", 1, 1);
            templates.SetValue("Sheet B", 2, 1);
            Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Taxonomy"), DataFile(formRoot + @"\Taxonomy\2024-01-01"));
            Assert.True(new Form(name).SaveFormDetails(name, new Form(name).GetMaxFormId(name) + 1, @"2024-01-01\entry.xsd", "tst", "scenario", 1000, periodType, formRoot, "hdr", "pre", templates));
        }
    }
}
