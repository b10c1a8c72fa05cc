/*
 * Holds one Saxon XQJ expression per instance and a single log4j logger shared by all instances.
 */
namespace com.brarozo.xbrlXQuery.validator.datamodel
{
    public class PrepareDataModel : global::java.lang.Object
    {
        private net.sf.saxon.xqj.SaxonXQExpression xqe;

        private static global::org.apache.log4j.Logger logger;
    }
}
