/*
 * Plain holder for three strings, a namespace, a prefix and a location, each null until its setter
 * runs; the fields are internal, so code in the same assembly can read or write them without the
 * accessors, and the accessors are virtual, so subclasses can override them.
 */
namespace com.brarozo.xbrlXQuery.validator.dao
{
    public class TaxonomiesDetail : global::java.lang.Object
    {
        internal string nameSpace;

        internal string prefix;

        internal string location;

        [global::IKVM.Attributes.LineNumberTableAttribute(3)]
        public TaxonomiesDetail()
            : base()
        {
        }

        public virtual string getNameSpace()
        {
            return this.nameSpace;
        }

        public virtual void setNameSpace(string arrNameSpace)
        {
            this.nameSpace = arrNameSpace;
        }

        public virtual string getPrefix()
        {
            return this.prefix;
        }

        public virtual void setPrefix(string arrPrefix)
        {
            this.prefix = arrPrefix;
        }

        public virtual string getLocation()
        {
            return this.location;
        }

        public virtual void setLocation(string arrLocation)
        {
            this.location = arrLocation;
        }
    }
}
