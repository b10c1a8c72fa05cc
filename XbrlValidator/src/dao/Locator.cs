/*
 * Describes one locator: an href that points at a target, a label that names it, optional type,
 * role, title and local name, the source line, and an XsdElement concept attached later through
 * setConcept. Two locators are equal when the parts of their hrefs after '#' match, or when their
 * labels match. This lets a Locator(string id) probe find an entry by fragment or by label. The
 * .NET ISerializable hooks pass serialization on to IKVM's Java serialization routines.
 */
using IKVM.Attributes;
using java.io;
using java.lang;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace com.brarozo.xbrl.validator.dao {
    [System.Serializable]
    [Implements(new string[] { "java.io.Serializable" })]
    public class Locator : java.lang.Object, Serializable.__Interface, ISerializable {
        // Neither constructor sets this, so it is null until setConcept attaches the resolved
        // element.
        private XsdElement concept;
        private string localName;
        private string href;
        private string label;
        private string type;
        private string role;
        private string title;
        private int linenumber;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 4, 104, 103, 103 })]
        public Locator(string id) {
            // Puts the id into both fields that equals checks, so the probe matches a stored
            // locator by href fragment or by label. The other string fields stay null, unlike the
            // empty strings the no-argument constructor gives.
            href = id;
            label = id;
        }

        public virtual string getHref() {
            return href;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
          159,
          185,
          104,
          107,
          107,
          107,
          107,
          107,
          107
         })]
        public Locator() {
            localName = "";
            href = "";
            label = "";
            type = "";
            role = "";
            title = "";
        }

        public virtual void setLabel(string label) {
            this.label = label;
        }

        public virtual string getLabel() {
            return label;
        }

        public virtual void setHref(string href) {
            this.href = href;
        }

        public virtual XsdElement getConcept() {
            return concept;
        }

        public virtual int getLinenumber() {
            return linenumber;
        }

        public virtual string getType() {
            return type;
        }

        public virtual string getRole() {
            return role;
        }

        public virtual void setConcept(XsdElement concept) {
            this.concept = concept;
        }

        public virtual string getLocalName() {
            return localName;
        }

        public virtual string getTitle() {
            return title;
        }

        public virtual void setTitle(string title) {
            this.title = title;
        }

        public virtual void setLocalName(string localName) {
            this.localName = localName;
        }

        public virtual void setType(string type) {
            this.type = type;
        }

        public virtual void setLinenumber(int linenumber) {
            this.linenumber = linenumber;
        }

        public virtual void setRole(string role) {
            this.role = role;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(158)]
        public override string toString() {
            return new StringBuilder("Locator - LocalName: ").append(getLocalName()).append(" - Line: ").append(getLinenumber()).toString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
          112,
          107,
          127,
          6,
          123,
          108,
          130,
          123,
          162,
          162
         })]
        public override bool equals(object o) {
            if (o is Locator) {
                // Keeps the text after the first '#'. With no '#', IndexOf gives -1, the start
                // becomes 0, and the whole href is used, so "a.xsd#Assets" yields "Assets" and
                // "Assets" stays "Assets".
                var hrefFig = ((Locator)o).getHref().Substring(((Locator)o).getHref().IndexOf('#') + 1);
                var href2Fig = getHref().Substring(getHref().IndexOf('#') + 1);
                // A matching fragment is enough on its own, so "a.xsd#X" and "b.xsd#X" compare
                // equal. When the fragments differ, matching labels still make the locators equal.
                // Both comparisons use String.Equals, which is case-sensitive.
                if (hrefFig.Equals(href2Fig))
                    return true;
                else if (((Locator)o).getLabel().Equals(getLabel()))
                    return true;
                return false;
            }
            return false;
        }

        [HideFromJava]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
            ikvm.@internal.Serialization.writeObject(this, info);
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
            GetObjectData(info, context);
        }

        [HideFromJava]
        protected Locator(SerializationInfo info, StreamingContext context) {
            ikvm.@internal.Serialization.readObject(this, info);
        }
    }
}
