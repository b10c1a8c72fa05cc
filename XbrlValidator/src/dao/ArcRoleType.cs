/*
 * Holds one arc role type as plain data: an id, an arcRoleURI, definition and usedOn string lists,
 * and a source line number, reached through getters and setters. The validator reads these values
 * and compares whole objects with equals. The type can be written and read through Java
 * serialization and through .NET ISerializable, and the .NET side hands the work to IKVM's
 * serialization helpers.
 */
using IKVM.Attributes;

using IKVM.Runtime;

using java.util;
using com.brarozo.xbrl.validator.dao;
using ikvm.@internal;

namespace com.brarozo.xbrl.validator.dao{
    [System.Serializable]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "java.io.Serializable" })]
    public class ArcRoleType : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
    {
        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/ArrayList<Ljava/lang/String;>;")]
        private global::java.util.ArrayList definition;

        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/ArrayList<Ljava/lang/String;>;")]
        private global::java.util.ArrayList usedOn;

        private string id;

        private string arcRoleURI;

        // Stays 0 until setLinenumber is called, and is not part of hashCode.
        private int linenumber;

        public virtual string getArcRoleURI()
        {
            return arcRoleURI;
        }

        public virtual string getId()
        {
            return id;
        }

        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/ArrayList<Ljava/lang/String;>;")]
        public virtual global::java.util.ArrayList getUsedOn()
        {
            return usedOn;
        }

        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/ArrayList<Ljava/lang/String;>;")]
        public virtual global::java.util.ArrayList getDefinition()
        {
            return definition;
        }

        // Starts with empty lists and empty strings rather than null, so a new object can go
        // straight into the validator's list and string checks. chkArcRoleURI flags it until a URI
        // is set.
        public ArcRoleType()
        {
            definition = new global::java.util.ArrayList();
            usedOn = new global::java.util.ArrayList();
            id = "";
            arcRoleURI = "";
        }

        public virtual void setId(string id)
        {
            this.id = id;
        }

        public virtual void setArcRoleURI(string arcRoleURI)
        {
            this.arcRoleURI = arcRoleURI;
        }

        // Stores the caller's list itself, so later changes to that list show through getUsedOn
        // and change hashCode.
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/ArrayList<Ljava/lang/String;>;)V")]
        public virtual void setUsedOn(global::java.util.ArrayList usedOn)
        {
            this.usedOn = usedOn;
        }

        // Combines the URI, definition and usedOn with the multiply-by-31 pattern and leaves out
        // id and linenumber. Example for a new object: "" hashes to 0 and an empty ArrayList to 1,
        // so result goes 1, 31, 962, 29823.
        public override int hashCode()
        {
            int prime = 31;
            int result = 1;
            result = prime * result + ((arcRoleURI == null) ? 0 : global::java.lang.String.instancehelper_hashCode(arcRoleURI));
            result = prime * result + (definition == null ? 0 : ((global::java.util.AbstractList)definition).hashCode());
            result = prime * result + (usedOn == null ? 0 : ((global::java.util.AbstractList)usedOn).hashCode());
            return result;
        }

        // Keeps the caller's list itself, as setUsedOn does, so later changes to it show in
        // getDefinition and in hashCode.
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/ArrayList<Ljava/lang/String;>;)V")]
        public virtual void setDefinition(global::java.util.ArrayList definition)
        {
            this.definition = definition;
        }

        public virtual int getLinenumber()
        {
            return linenumber;
        }

        public virtual void setLinenumber(int linenumber)
        {
            this.linenumber = linenumber;
        }

        public static implicit operator global::java.io.Serializable(ArcRoleType o)
        {
            return global::java.io.Serializable.Cast(o);
        }

        // Passes the object's state to IKVM's serialization helper. The explicit interface member
        // below forwards here, so a subclass can override this virtual method.
        [global::IKVM.Attributes.HideFromJava]
        protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            global::ikvm.@internal.Serialization.writeObject(this, info);
        }

        void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            GetObjectData(info, context);
        }

        // Deserialization constructor: it fills the fields from info through the same helper
        // rather than taking the default constructor's starting values.
        [global::IKVM.Attributes.HideFromJava]
        protected ArcRoleType(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            global::ikvm.@internal.Serialization.readObject(this, info);
        }
    }
}
