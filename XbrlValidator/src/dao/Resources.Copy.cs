/*
 * Holds one resource element: local name, type, id, label, role, language, title, text content and
 * source line. Equality needs both the label and the role to match. So a Resources(string id)
 * probe, which puts the id into both fields, finds only a resource whose label and role both equal
 * that id. The .NET ISerializable hooks pass serialization on to IKVM's Java serialization
 * routines.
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
    public class Resources : java.lang.Object, Serializable.__Interface, ISerializable {
        private string localName;
        private string type;
        private string id;
        private string label;
        private string role;
        private string lang;
        private string title;
        private string textcontent;
        private int linenumber;

        public virtual string getLabel() {
            return label;
        }

        public virtual string getRole() {
            return role;
        }

        public virtual string getId() {
            return id;
        }

        public virtual string getLang() {
            return lang;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
          159,
          159,
          104,
          107,
          107,
          107,
          107,
          107,
          107,
          107,
          107
         })]
        public Resources() {
            // Each string starts as "" so its getter returns empty text and not null. The
            // one-argument constructor leaves every field but label and role null.
            localName = "";
            type = "";
            id = "";
            label = "";
            role = "";
            lang = "";
            title = "";
            textcontent = "";
        }

        public virtual void setLabel(string label) {
            this.label = label;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
          159,
          170,
          104,
          103,
          103
         })]
        public Resources(string id) {
            // Sets both fields that equals compares from one value. For example, new
            // Resources("r") equals a resource with label "r" and role "r", but not one with label
            // "r" and role "x".
            label = id;
            role = id;
        }

        public virtual string getTextcontent() {
            return textcontent;
        }

        public virtual string getType() {
            return type;
        }

        public virtual void setRole(string role) {
            this.role = role;
        }

        public virtual int getLinenumber() {
            return linenumber;
        }

        public virtual string getLocalName() {
            return localName;
        }

        public virtual void setId(string id) {
            this.id = id;
        }

        public virtual void setLocalName(string localName) {
            this.localName = localName;
        }

        public virtual void setType(string type) {
            this.type = type;
        }

        public virtual void setLang(string lang) {
            this.lang = lang;
        }

        public virtual string getTitle() {
            return title;
        }

        public virtual void setTitle(string title) {
            this.title = title;
        }

        public virtual void setTextcontent(string textcontent) {
            this.textcontent = textcontent;
        }

        public virtual void setLinenumber(int linenumber) {
            this.linenumber = linenumber;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
          55,
          107,
          127,
          23,
          226,
          70,
          162
         })]
        public override bool equals(object o) {
            if (o is Resources) {
                // Both parts must hold. Label is compared first, and both use String.Equals, which
                // is case-sensitive, so "Total" and "total" do not match.
                if (((Resources)o).getLabel().Equals(getLabel()) && ((Resources)o).getRole().Equals(getRole()))
                    return true;
                return false;
            }
            return false;
        }

        [HideFromJava]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
            // Forwards .NET serialization to IKVM's writeObject. The explicit ISerializable member
            // below calls this method, so a subclass overrides it in one place.
            ikvm.@internal.Serialization.writeObject(this, info);
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
            GetObjectData(info, context);
        }

        [HideFromJava]
        protected Resources(SerializationInfo info, StreamingContext context) {
            // Fields are filled only by readObject from the stream, and the empty-string defaults
            // of the public constructor are not applied.
            ikvm.@internal.Serialization.readObject(this, info);
        }
    }
}
