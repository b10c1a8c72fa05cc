/*
 * Holds the values read for one explicit dimension member (a local name, a dimension name, a
 * dimension attribute local name, text content and a line number) through Java-style getters and
 * setters on a java.lang.Object subclass. hashCode combines the four strings but not the line
 * number.
 */
using System;
using ikvm.runtime;
using IKVM.Attributes;

namespace com.brarozo.xbrl.validator.dao {
    public class ExplicitMember : java.lang.Object {

        private string localName;
        private string dimensionName;
        private string textContent;
        private string dimAttributeLocalName;
        /// <summary>
        /// Stored and returned as set, zero until setLinenumber is called, and left out of
        /// hashCode, so members differing only by line hash alike.
        /// </summary>
        private int linenumber;

        [LineNumberTable(10)]
        public ExplicitMember() {
        }

        public virtual string getDimensionName() {
            return dimensionName;
        }

        public virtual string getLocalName() {
            return localName;
        }

        public virtual string getTextContent() {
            return textContent;
        }

        public virtual void setLocalName(string localName) {
            this.localName = localName;
        }

        public virtual void setDimensionName(string dimensionName) {
            this.dimensionName = dimensionName;
        }

        public virtual void setTextContent(string textContent) {
            this.textContent = textContent;
        }

        public virtual string getDimAttributeLocalName() {
            return dimAttributeLocalName;
        }

        [LineNumberTable(new byte[] {
            159, 180, 96, 98, 67, 129, 119, 229, 61, 194, 
            100, 60, 130, 100, 60, 130, 100, 60, 130
        })]
        public override int hashCode() {
            // Starting at 1 and folding each string as 31 * i + hash, with 0 for null, gives
            // 923521 when all four are null; overflow wraps in the default unchecked context.
            int i = 1;
            i = 31 * i + (dimAttributeLocalName != null ? java.lang.String.instancehelper_hashCode(dimAttributeLocalName) : 0);
            i = 31 * i + (dimensionName != null ? java.lang.String.instancehelper_hashCode(dimensionName) : 0);
            i = 31 * i + (localName != null ? java.lang.String.instancehelper_hashCode(localName) : 0);
            i = 31 * i + (textContent != null ? java.lang.String.instancehelper_hashCode(textContent) : 0);
            return i;
        }

        public virtual void setDimAttributeLocalName(string dimAttributeLocalName) {
            this.dimAttributeLocalName = dimAttributeLocalName;
        }

        public virtual int getLinenumber() {
            return linenumber;
        }

        public virtual void setLinenumber(int linenumber) {
            this.linenumber = linenumber;
        }
    }
}
