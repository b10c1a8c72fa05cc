/*
 * Holds one footnote link: its lists of footnotes, locators and arcs, a child list, and its type,
 * role and line number. Getters return the stored lists themselves, so adding to a returned list
 * changes the link, and setters store the reference they are given without copying it. The
 * constructor starts with four empty lists and an empty type and role, so a fresh link can be read
 * without null checks. linenumber stays 0 until it is set.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace com.brarozo.xbrl.validator.dao
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using IKVM.Attributes;
    using ikvm.@internal;
    using ikvm.extensions;
    using java.io;
    using java.lang;
    using java.util;
    


    [Implements(new string[] {
        "java.io.Serializable"
    })]
    [Serializable]
    public class FootNoteLink : java.lang.Object, java.io.Serializable.__Interface, ISerializable
    {
        public virtual string getType()
        {
            return this.type;
        }

        public virtual ArrayList getArrFootNoteArcs()
        {
            return this.arrFootNoteArcs;
        }

        public virtual string getRole()
        {
            return this.role;
        }

        public virtual ArrayList getArrLocator()
        {
            return this.arrLocator;
        }

        public virtual ArrayList getArrFootNote()
        {
            return this.arrFootNote;
        }

        public virtual int getLinenumber()
        {
            return this.linenumber;
        }

        public FootNoteLink()
            : base()
        {
            this.arrFootNote = new java.util.ArrayList();
            this.arrLocator = new java.util.ArrayList();
            this.arrFootNoteArcs = new java.util.ArrayList();
            this.childList = new java.util.ArrayList();
            this.type = "";
            this.role = "";
        }

        public virtual void setType(string type)
        {
            this.type = type;
        }

        public virtual void setRole(string role)
        {
            this.role = role;
        }

        public virtual void setArrFootNote(ArrayList arrFootNote)
        {
            this.arrFootNote = arrFootNote;
        }

        public virtual void setArrLocator(ArrayList arrLocator)
        {
            this.arrLocator = arrLocator;
        }

        public virtual void setArrFootNoteArcs(ArrayList arrFootNoteArcs)
        {
            this.arrFootNoteArcs = arrFootNoteArcs;
        }

        public virtual void setLinenumber(int linenumber)
        {
            this.linenumber = linenumber;
        }

        public virtual List getChildList()
        {
            return this.childList;
        }

        public virtual void setChildList(List childList)
        {
            this.childList = childList;
        }

        // Gives text such as "FootNoteLink - type: extended - Line: 7".
        public override string toString()
        {
            return new java.lang.StringBuilder().append("FootNoteLink - type: ").append(this.getType()).append(" - Line: ").append(this.getLinenumber()).toString();
        }

        
        
        ArrayList arrFootNote;
        
        ArrayList arrLocator;
        
        ArrayList arrFootNoteArcs;
        
        List childList;
        
        string type;
        
        string role;
        
        int linenumber;

        // Serializes the fields through IKVM's writeObject; the explicit ISerializable method
        // forwards here, so subclasses can override this one.
        [HideFromJava]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            ikvm.@internal.Serialization.writeObject((object)this, info);
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
        this.GetObjectData(info, context);
    }

        // Restores the fields from the SerializationInfo through IKVM's readObject when .NET
        // deserializes the link.
        [HideFromJava]
        protected FootNoteLink(SerializationInfo info, StreamingContext context)
        {
            ikvm.@internal.Serialization.readObject(this, info);
        }
    }
}
