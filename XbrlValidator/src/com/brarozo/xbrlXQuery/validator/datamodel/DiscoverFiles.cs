/*
 * Declares per-instance state only: a map from string keys to string lists, a string-to-object
 * table, a LocalDAO, a PrepareDataModel and a Saxon XQJ connection and expression, all private and
 * null until assigned.
 */
namespace com.brarozo.xbrlXQuery.validator.datamodel
{
    public class DiscoverFiles : global::java.lang.Object
    {
        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/HashMap<Ljava/lang/String;Ljava/util/ArrayList<Ljava/lang/String;>;>;")]
            private global::java.util.HashMap loadedDocs;

        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/Hashtable<Ljava/lang/String;Ljava/lang/Object;>;")]
            private global::java.util.Hashtable loadedXQDocs;

        private com.brarozo.xbrlXQuery.validator.dao.LocalDAO localDAO;

        private PrepareDataModel prepareDataModel;

        private net.sf.saxon.xqj.SaxonXQConnection con;

        private net.sf.saxon.xqj.SaxonXQExpression expr;
    }
}
