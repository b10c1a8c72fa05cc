/*
 * Holds the parsed parts of one instance document as lists, a namespace map and six flags that
 * other code fills and reads: contexts, elements, units, schema, linkbase, role and arcrole
 * references, footnote links, tuples and invalid facts. The constructor creates the map and ten
 * lists empty and clears every flag. orderMap, sequal_list, nameSpaceList and nameSpaceListNotUsed
 * start null until their setters run. Getters return the stored references, so callers change them
 * in place, and setters replace a reference without copying it. Serialization is handed to IKVM's
 * Java-serialization bridge.
 */
using System;

using System.Collections.Generic;

using System.Runtime.CompilerServices;

using System.Runtime.Serialization;

using ikvm.@internal;

using IKVM.Attributes;


namespace com.brarozo.xbrl.validator.dao
{
    [Serializable]
    public class InstanceDocument : java.lang.Object, java.io.Serializable.__Interface, ISerializable
    {
        /// <summary>
        /// Also the toString result; empty on a new instance.
        /// </summary>
        private string fileName;

        /// <summary>
        /// Created empty by the constructor; getNameSpaceMap returns this same map unless
        /// setNameSpaceMap has replaced it.
        /// </summary>
        private java.util.HashMap nameSpaceMap;

        private bool baseAttribute;

        private bool rootFlag;

        private bool firstChildFlag;

        private bool invalidChildFlag;

        private bool validSegmentFlag;

        private bool validScenarioFlag;

        /// <summary>
        /// Created empty by the constructor; the list returned by getArrContext is this one, so
        /// additions made through it land here.
        /// </summary>
        private java.util.List arrContext;

        private java.util.List arrSchemaRef;

        private java.util.List arrElement;

        private java.util.List arrUnit;

        private java.util.List arrLinkBaseRef;

        private java.util.List arrFootNoteLink;

        private java.util.List tupleElement;

        private java.util.List arrArcRoleRef;

        private java.util.List arrRoleRef;

        /// <summary>
        /// Starts empty; setInvalidFactList may replace it with any list, null included.
        /// </summary>
        private java.util.List invalidFactList;

        /// <summary>
        /// Null until setOrderMap is called.
        /// </summary>
        private java.util.List orderMap;

        /// <summary>
        /// Null until setSequal_list is called.
        /// </summary>
        private java.util.List sequal_list;

        private java.util.List nameSpaceList;

        /// <summary>
        /// Declared as a Set, unlike nameSpaceList; null until setNameSpaceListNotUsed is called.
        /// </summary>
        private java.util.Set nameSpaceListNotUsed;

        /// <summary>
        /// No constructor sets it, so it reads 0 until setLinenumber is called.
        /// </summary>
        private int linenumber;

        /// <summary>
        /// Java serialization compares this value when reading a stream, so changing it stops
        /// objects written with the old value from being read.
        /// </summary>
        private const long serialVersionUID = -7954336658905146024L;

        public virtual java.util.List getArrContext()
        {
            return arrContext;
        }

        public virtual java.util.List getArrElement()
        {
            return arrElement;
        }

        /// <summary>
        /// Returns null on a new instance, because the constructor does not create this list.
        /// </summary>
        public virtual java.util.List getSequal_list()
        {
            return sequal_list;
        }

        public virtual java.util.List getTupleElement()
        {
            return tupleElement;
        }

        public virtual java.util.List getArrUnit()
        {
            return arrUnit;
        }

        public virtual java.util.List getArrFootNoteLink()
        {
            return arrFootNoteLink;
        }

        public virtual java.util.HashMap getNameSpaceMap()
        {
            return nameSpaceMap;
        }

        /// <summary>
        /// Clears all six flags, sets fileName empty, and creates the name-space map and the ten
        /// lists. The four list and set fields not touched here stay null.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 168, 232, 82, 235, 112, 235, 80, 103, 103, 103, 103, 103, 231, 159, 170, 107, 107, 107, 107, 107, 107, 107, 107, 107, 107, 107 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InstanceDocument()
        {
            (this).fileName = "";
            (this).nameSpaceMap = new java.util.HashMap();
            (this).baseAttribute = false;
            (this).rootFlag = false;
            (this).firstChildFlag = false;
            (this).invalidChildFlag = false;
            (this).validSegmentFlag = false;
            (this).validScenarioFlag = false;
            (this).fileName = "";
            (this).arrContext = new java.util.ArrayList();
            (this).arrSchemaRef = new java.util.ArrayList();
            (this).arrElement = new java.util.ArrayList();
            (this).arrUnit = new java.util.ArrayList();
            (this).arrLinkBaseRef = new java.util.ArrayList();
            (this).arrFootNoteLink = new java.util.ArrayList();
            (this).tupleElement = new java.util.ArrayList();
            (this).arrArcRoleRef = new java.util.ArrayList();
            (this).arrRoleRef = new java.util.ArrayList();
            (this).invalidFactList = new java.util.ArrayList();
        }

        public virtual java.util.List getInvalidFactList()
        {
            return invalidFactList;
        }

        public virtual void setInvalidFactList(java.util.List invalidFactList)
        {
            (this).invalidFactList = invalidFactList;
        }

        /// <summary>
        /// Returns null until setOrderMap has stored a list.
        /// </summary>
        public virtual java.util.List getOrderMap()
        {
            return orderMap;
        }

        public virtual void setOrderMap(java.util.List orderMap)
        {
            (this).orderMap = orderMap;
        }

        /// <summary>
        /// Stores the caller's map itself; later changes through either reference are seen by both.
        /// </summary>
        public virtual void setNameSpaceMap(java.util.HashMap nameSpaceMap)
        {
            (this).nameSpaceMap = nameSpaceMap;
        }

        public virtual void setSequal_list(java.util.List sequal_list)
        {
            (this).sequal_list = sequal_list;
        }

        public virtual string getFileName()
        {
            return fileName;
        }

        public virtual void setFileName(string fileName)
        {
            (this).fileName = fileName;
        }

        public virtual void setArrContext(java.util.List arrContext)
        {
            (this).arrContext = arrContext;
        }

        public virtual java.util.List getArrSchemaRef()
        {
            return arrSchemaRef;
        }

        public virtual void setArrSchemaRef(java.util.List arrSchemaRef)
        {
            (this).arrSchemaRef = arrSchemaRef;
        }

        public virtual void setArrElement(java.util.List arrElement)
        {
            (this).arrElement = arrElement;
        }

        public virtual void setArrUnit(java.util.List arrUnit)
        {
            (this).arrUnit = arrUnit;
        }

        public virtual void setArrFootNoteLink(java.util.List arrFootNoteLink)
        {
            (this).arrFootNoteLink = arrFootNoteLink;
        }

        public virtual void setTupleElement(java.util.List tupleElement)
        {
            (this).tupleElement = tupleElement;
        }

        public virtual java.util.List getArrLinkBaseRef()
        {
            return arrLinkBaseRef;
        }

        public virtual void setArrLinkBaseRef(java.util.List arrLinkBaseRef)
        {
            (this).arrLinkBaseRef = arrLinkBaseRef;
        }

        public virtual java.util.List getArrArcRoleRef()
        {
            return arrArcRoleRef;
        }

        public virtual void setArrArcRoleRef(java.util.List arrArcRoleRef)
        {
            (this).arrArcRoleRef = arrArcRoleRef;
        }

        public virtual java.util.List getArrRoleRef()
        {
            return arrRoleRef;
        }

        public virtual void setArrRoleRef(java.util.List arrRoleRef)
        {
            (this).arrRoleRef = arrRoleRef;
        }

        /// <summary>
        /// Returns only the file name, which is empty on a new instance.
        /// </summary>
        public override string toString()
        {
            return fileName;
        }

        /// <summary>
        /// Null on a new instance; only setNameSpaceList gives it a value.
        /// </summary>
        public virtual java.util.List getNameSpaceList()
        {
            return nameSpaceList;
        }

        public virtual void setNameSpaceList(java.util.List nameSpaceList)
        {
            (this).nameSpaceList = nameSpaceList;
        }

        /// <summary>
        /// Null on a new instance; only setNameSpaceListNotUsed gives it a value.
        /// </summary>
        public virtual java.util.Set getNameSpaceListNotUsed()
        {
            return nameSpaceListNotUsed;
        }

        public virtual void setNameSpaceListNotUsed(java.util.Set nameSpaceListNotUsed)
        {
            (this).nameSpaceListNotUsed = nameSpaceListNotUsed;
        }

        public virtual int getLinenumber()
        {
            return linenumber;
        }

        public virtual void setLinenumber(int linenumber)
        {
            (this).linenumber = linenumber;
        }

        public virtual bool isBaseAttribute()
        {
            return baseAttribute;
        }

        /// <summary>
        /// Only stores the value; nothing in this type reads it besides isBaseAttribute.
        /// </summary>
        public virtual void setBaseAttribute(bool baseAttribute)
        {
            this.baseAttribute = baseAttribute;
        }

        /// <summary>
        /// Backed by field rootFlag, which is false unless setRoot(true) was called.
        /// </summary>
        public virtual bool isRoot()
        {
            return rootFlag;
        }

        public virtual void setRoot(bool isRoot)
        {
            // Each flag setter changes only its own field; setting one flag never changes the
            // others.
            this.rootFlag = isRoot;
        }

        public virtual bool isFirstChild()
        {
            return firstChildFlag;
        }

        public virtual void setFirstChild(bool isFirstChild)
        {
            this.firstChildFlag = isFirstChild;
        }

        public virtual bool isInvalidChild()
        {
            return invalidChildFlag;
        }

        public virtual void setInvalidChild(bool isInvalidChild)
        {
            this.invalidChildFlag = isInvalidChild;
        }

        public virtual bool isValidSegment()
        {
            return validSegmentFlag;
        }

        public virtual void setValidSegment(bool isValidSegment)
        {
            this.validSegmentFlag = isValidSegment;
        }

        public virtual bool isValidScenario()
        {
            return validScenarioFlag;
        }

        public virtual void setValidScenario(bool isValidScenario)
        {
            this.validScenarioFlag = isValidScenario;
        }

        /// <summary>
        /// Hands the object's fields to IKVM's Java serialization writer; subclasses can override
        /// this protected method.
        /// </summary>
        [HideFromJava]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            ikvm.@internal.Serialization.writeObject(this, info);
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the protected virtual method, so a
        /// subclass override is the one that runs.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        /// <summary>
        /// Deserialization constructor. Fields come from readObject, so the list and flag setup of
        /// the public constructor is not applied here.
        /// </summary>
        [HideFromJava]
        protected InstanceDocument(SerializationInfo info, StreamingContext context)
        {
            ikvm.@internal.Serialization.readObject(this, info);
        }
    }
}
