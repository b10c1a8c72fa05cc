/*
 * Wraps the provider, master-list and alias data access for the bridge tool's forms, turning each
 * call into a value, null or true/false result with the failure text in errorStr. Each method
 * builds a fresh data-access object for the given form name, so no state passes between calls
 * except errorStr. Exceptions are caught, logged through ErrorLog.Save and reported by returning
 * null or false rather than by throwing. SetProviders is the one multi-step path: it works out
 * which providers were removed, cascades deletes to their fields, domains and filters, and only
 * then writes the new provider set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BridgeTool.BO;

namespace BridgeTool.BAL
{
    public class ProviderBAL
    {
        /// <summary>
        /// Text of the most recent failure, read by callers after a null or false return; apart
        /// from the cascade in SetProviders, no method resets it on success, so it can still hold
        /// an older message.
        /// </summary>
        public string errorStr = "";

        /// <summary>
        /// Returns the provider DataSet for the form as loaded by Provider.getProviders, or null if
        /// loading throws.
        /// </summary>
        public DataSet GetProviders(string formName)
        {
            try
            {
                BridgeTool.BO.Provider prov = new BridgeTool.BO.Provider(formName);
                return prov.getProviders();
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new BridgeTool.BO.ErrorLog().Save(ex);
                return null;
            }

        }

        /// <summary>
        /// Replaces the form's providers with ds, returning false without writing the new provider
        /// set if any cascade delete step fails.
        /// </summary>
        public bool SetProviders(DataSet ds, string formName)
        {
            try
            {
                //Compare the Dataset and delete the column the provider which has been deleted

                Provider prov = new Provider(formName);
                // The currently saved set is loaded first so it can be compared with the incoming
                // one before anything is written.
                DataSet oldDS = prov.getProviders();

                List<string> Prov = new List<string>();
                bool dbChanged = false;
                // Collects names present in the saved table but absent from ds; for example saved
                // A, B, C and incoming A, C gives Prov = [B]. The match is exact, case-sensitive
                // string equality on Name, and both DataSets need a Provider table or the lookup
                // throws into the catch below.
                foreach (DataRow dr in oldDS.Tables["Provider"].Rows)
                {
                    dbChanged = true;
                    foreach (DataRow dr1 in ds.Tables["Provider"].Rows)
                    {
                        if (dr["Name"].ToString() == dr1["Name"].ToString())
                        {
                            dbChanged = false;
                            break;
                        }
                    }
                    if (dbChanged)
                    {
                        Prov.Add(dr["Name"].ToString());
                    }
                }

                prov = null;
                
                // With no removed providers the cascade is skipped and the new set is saved
                // directly.
                if (Prov.Count > 0)
                {
                    bool res = false;
                    // Deletes run fields, then domains, then filters, each only if the previous
                    // step returned true; errorStr takes the errStr of every step that ran, so
                    // after a failure it holds that step's message.
                    BridgeTool.BO.Field field = new BridgeTool.BO.Field(formName);
                    res = field.DeleteFieldsForProvider(Prov);

                    errorStr = field.errStr;
                    if (res)
                    {
                        BridgeTool.BO.Domain dom = new BridgeTool.BO.Domain(formName);
                        res = dom.DeleteDomainsForProvider(Prov);

                        errorStr = dom.errStr;
                    }
                    if (res)
                    {
                      BridgeTool.BO.Filter fil = new BridgeTool.BO.Filter(formName);
                      res = fil.DeleteFiltersForProvider(Prov);

                        errorStr = fil.errStr;
                    }

                    GC.Collect();

                    // A failed step returns here, before setProviderSource, so the saved provider
                    // list is not rewritten.
                    if (res == false)
                    {
                        errorStr = "Error in provider delete cascade: " + errorStr;
                        return false;
                    }
                }

                // The incoming DataSet is written only once the cascade has succeeded or was not
                // needed.
                prov = new Provider(formName);
                
                prov.setProviderSource(ds);
                
                return true;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new BridgeTool.BO.ErrorLog().Save(ex);
                return false;
            }
        } 

        /// <summary>
        /// Maps the first table of the form's provider DataSet to ProviderBO objects; null means
        /// loading failed, an empty list means there were no rows.
        /// </summary>
        public List<ProviderBO> GetProviderLists(string formName)
        {
            try
            {
                BridgeTool.BO.Provider prov = new BridgeTool.BO.Provider(formName);
                DataSet ds = prov.getProviders();

                List<ProviderBO> lstProvider = new List<ProviderBO>();
                ProviderBO prBO;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    prBO = new ProviderBO();
                    prBO.Name = dr["Name"].ToString();
                    prBO.DataSource= dr["DataSource"].ToString();
                    // A Multiplier that does not parse as a double, such as an empty cell
                    // (DBNull.ToString() gives ""), falls back to 1 instead of failing the whole
                    // list. Parsing follows the current culture.
                    try
                    {
                        prBO.Multiplier = Convert.ToDouble(dr["Multiplier"].ToString());
                    }
                    catch
                    {
                        prBO.Multiplier = 1;
                    }
                    lstProvider.Add(prBO);
                }
                return lstProvider;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new BridgeTool.BO.ErrorLog().Save(ex);
                return null;
            }
        }


        /// <summary>
        /// GetDataSources, GetForms and GetMultipliers each read the named list from MasterList and
        /// return null on failure.
        /// </summary>
        public List<string> GetDataSources()
        {
            try
            {
                MasterList ml = new MasterList();
                return ml.GetList("DataSource");
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new BridgeTool.BO.ErrorLog().Save(ex);
                return null;
            }
        }

        public List<string> GetForms()
        {
            try
            {
                MasterList ml = new MasterList();
                return ml.GetList("Form");
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new BridgeTool.BO.ErrorLog().Save(ex);
                return null;
            }
        }

        public List<string> GetMultipliers()
        {
            try
            {
                MasterList ml = new MasterList();
                return ml.GetList("Multiplier");
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new BridgeTool.BO.ErrorLog().Save(ex);
                return null;
            }
        }
        
        /// <summary>
        /// With formName equal to "" returns every alias name from DBConnection; otherwise returns
        /// only the form's providers whose DataSource is "DB" and whose Name appears among those
        /// alias names, in provider-table order. A null formName is not equal to "" and so takes
        /// the filtering path.
        /// </summary>
        public List<string> GetAlias(string formName)
        {
            List<string> aliasList = new List<string>();
            
            try
            {
                DBConnection dbcon = new DBConnection();
                List<string> lst = dbcon.GetAliasNames();

                if (formName!= "")
                {
                    Provider prov = new Provider(formName);
                    DataSet ds = prov.getProviders();

                    foreach (DataRow dr in ds.Tables["Provider"].Rows)
                    {
                        if (dr["DataSource"].ToString() == "DB")
                        {
                            if (lst.Contains(dr["Name"].ToString()))
                            {
                                aliasList.Add(dr["Name"].ToString());
                            }
                        }
                        
                    }

                    return aliasList;
                }

                return lst;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new BridgeTool.BO.ErrorLog().Save(ex);
                return null;
            }
        }

        /// <summary>
        /// Adds or edits one provider depending on mode, rounding the multiplier to two decimals
        /// first, e.g. 1.236 becomes 1.24. Mode matching is exact and case-sensitive; any other
        /// value writes nothing and returns true.
        /// </summary>
        public bool SaveProvider(ProviderBO prbo, string formName, string mode)
        {
            try
            {
                BridgeTool.BO.Provider prov = new BridgeTool.BO.Provider(formName);

                if (mode == "Add")
                {

                    // On a false result the data layer's errorStr is copied here; nothing is
                    // logged because no exception occurred.
                    if (prov.SaveProvider(prbo.Name, prbo.DataSource, Math.Round(prbo.Multiplier, 2)) == false)
                    {
                        errorStr = prov.errorStr;
                        return false;
                    }
                }
                else if (mode == "Edit")
                {
                    if (prov.EditProvider(prbo.Name, prbo.DataSource, Math.Round(prbo.Multiplier, 2)) == false)
                    {
                        errorStr = prov.errorStr;
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new BridgeTool.BO.ErrorLog().Save(ex);
                return false;
            }
        }

        /// <summary>
        /// Deletes one provider by the name, data source and multiplier held in prbo, copying the
        /// data layer's errorStr when it reports false.
        /// </summary>
        public bool DeleteProvider(ProviderBO prbo, string formName)
        {
            try
            {
                BridgeTool.BO.Provider prov = new BridgeTool.BO.Provider(formName);
                if (prov.DeleteProvider(prbo.Name, prbo.DataSource, prbo.Multiplier) == false)
                {
                    // Error Display
                    errorStr = prov.errorStr;
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new BridgeTool.BO.ErrorLog().Save(ex);
                return false;
            }

        }
    }
}
