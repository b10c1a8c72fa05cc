/*
 * Holds one footnote resource, with its label, type, role, language, local name, line number and
 * text, and writes it out as a link:footnote element through getXml. The constructor sets the five
 * string attributes to empty strings, and each setter stores the value it is given. It implements
 * java.io.Serializable and ISerializable, and .NET serialization runs through IKVM's writeObject
 * and readObject helpers.
 */
using System;
using System.Text;

namespace com.brarozo.xbrl.validator.dao
{
    using System;
    using System.Runtime.Serialization;
    using IKVM.Attributes;
    using ikvm.@internal;
    using ikvm.extensions;
    using java.io;
    using java.lang;


    [Implements(new string[] {
        "java.io.Serializable"
    })]
    [Serializable]
    public class FootNote : java.lang.Object, java.io.Serializable.__Interface, ISerializable
    {
        public virtual string getLabel()
        {
            return this.label;
        }

        public virtual string getType()
        {
            return this.type;
        }

        public virtual string getRole()
        {
            return this.role;
        }

        public virtual string getLang()
        {
            return this.lang;
        }

        public FootNote()
            : base()
        {
            this.type = "";
            this.label = "";
            this.role = "";
            this.lang = "";
            this.localName = "";
        }

        public virtual void setLabel(string label)
        {
            this.label = label;
        }

        public virtual string getLocalName()
        {
            return this.localName;
        }

        public virtual int getLinenumber()
        {
            return this.linenumber;
        }

        public virtual string getTextcontent()
        {
            return this.textcontent;
        }

        // Depends on the label alone: 31 * 1 + label.hashCode(), or 31 when the label is null. Two
        // footnotes with the same label hash alike whatever their other fields hold.
        public override int hashCode()
        {
            int num = 1;
            num = 31 * num + ((this.label != null) ? this.label.hashCode() : 0);
            return num;
        }

        public virtual void setType(string type)
        {
            this.type = type;
        }

        public virtual void setRole(string role)
        {
            this.role = role;
        }

        public virtual void setLang(string lang)
        {
            this.lang = lang;
        }

        public virtual void setLocalName(string localName)
        {
            this.localName = localName;
        }

        public virtual void setLinenumber(int linenumber)
        {
            this.linenumber = linenumber;
        }

        public virtual void setTextcontent(string textcontent)
        {
            this.textcontent = textcontent;
        }

        // Gives text such as "FootNote - LocalName: footnote - Line: 12".
        public override string toString()
        {
            return new java.lang.StringBuilder().append("FootNote - LocalName: ").append(this.getLocalName()).append(" - Line: ").append(this.getLinenumber()).toString();
        }

        public virtual string getXml()
        {
            // Only '&' in the text is escaped, so "A & B" becomes "A &amp; B". Other characters
            // and the attribute values are written as stored.
            string text = this.getTextcontent().replaceAll("&", "&amp;");
            // Attributes are written in the order type, label, role, lang. The type is always
            // "resource", whatever getType holds, and the element ends with a newline so that
            // successive footnotes land on separate lines.
            java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
            stringBuilder.append(new java.lang.StringBuilder().append("<link:footnote xlink:type=\"resource\" xlink:label=\"").append(this.getLabel()).append("\"").toString());
            stringBuilder.append(new java.lang.StringBuilder().append(" xlink:role=\"").append(this.getRole()).append("\" xml:lang=\"").append(this.getLang()).append("\">")
                .append(text)
                .append("</link:footnote>\n").toString());
            return stringBuilder.toString();
        }
        
        string type;
        
        string label;
        
        string role;
        
        string lang;
        
        string localName;
        
        int linenumber;
        
        string textcontent;

        // Hands the object's fields to IKVM's Java-style serializer; the explicit ISerializable
        // method below forwards here, so a subclass can override this one.
        [HideFromJava]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            ikvm.@internal.Serialization.writeObject(this, info);
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        // Rebuilds the fields from the SerializationInfo through the matching IKVM readObject call
        // when .NET deserializes the object.
        [HideFromJava]
        protected FootNote(SerializationInfo info, StreamingContext context)
        {
            ikvm.@internal.Serialization.readObject(this, info);
        }
    }
}
