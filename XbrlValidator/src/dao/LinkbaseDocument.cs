/*
 * Carries what is known about one linkbase file: its file name and id, its lists of role
 * references, extended links and arc role references, and a group of boolean and integer markers.
 * The document is identified by its file name, since toString returns the name and equals compares
 * names. Calling setFlag(true) also puts the document into the map that SharedDAO.getSharedHash()
 * returns, keyed by the file name at that moment, so the name has to be set first. The .NET
 * ISerializable hooks pass serialization on to IKVM's Java serialization routines.
 */
using IKVM.Attributes;
using java.io;
using java.lang;
using java.util;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace com.brarozo.xbrl.validator.dao {
    [System.Serializable]
    [Implements(new string[] { "java.io.Serializable" })]
    public class LinkbaseDocument : java.lang.Object, Serializable.__Interface, ISerializable {
        private string fileName;
        private string id;
        // The three list fields start as empty ArrayLists. Their setters swap in the caller's
        // list, so a list held from before the swap no longer changes this document.
        [Signature("Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/RoleRef;>;")]
        private ArrayList arrRoleref;
        [Signature("Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/ExtendedLink;>;")]
        private ArrayList arrExtendedLink;
        [Signature("Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/ArcRoleRef;>;")]
        private ArrayList arrArcRoleRef;
        // Starts true in the constructor while every other boolean starts false, so a new document
        // counts as required until setRequiredFlag(false) is called.
        private bool requiredFlag;
        private bool parentReferenceFlag;
        // Backs isElementDefinition and setElementDefinition.
        private bool sx;
        private bool isbaseAttribute;
        private string schemaLocation;
        // Backs isInvalidElement and setInvalidElement, as sz backs isRoot and setRoot.
        private bool sy;
        private bool sz;
        // Backs isCommentPresent and setCommentPresent. It is kept as an int starting at 0, so the
        // "is" getter hands back a number and not a bool.
        private int tb;
        // Starts as an empty ArrayList of strings. setInavlidTypeElement replaces it with the
        // caller's list.
        [Signature("Ljava/util/List<Ljava/lang/String;>;")]
        private List InavlidTypeElement;
        // Neither constructor sets this, so it stays null until setRootObj is called.
        private RootXsd rootObj;
        // Written only through setFlag, which may also register the document in the shared map.
        private bool flag;
        // Has no default, so getOrderMap returns null until setOrderMap is called, unlike the
        // three lists, which start empty.
        [Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Integer;>;")]
        private HashMap orderMap;
        private int linenumber;
        // Java serialization checks this value when it reads a stream back. getSerialVersionUID
        // returns the same literal, so the two must always stay equal.
        private const long serialVersionUID = 1505475628747167893L;

        [Signature("()Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/ExtendedLink;>;")]
        public virtual ArrayList getArrExtendedLink() {
            // Returns the list object the document holds, so callers who add links add them
            // straight to this document.
            return arrExtendedLink;
        }

        [Signature("()Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/RoleRef;>;")]
        public virtual ArrayList getArrRoleref() {
            return arrRoleref;
        }

        public override string toString() {
            // A new document returns the empty string here until setFileName is called.
            return fileName;
        }

        public virtual bool isFlag() {
            return flag;
        }

        // Two documents are equal when their file names match ignoring case, as SchemaDocument's
        // are: LocalDAO.findDefinitionLinkList looks linkbases up by a probe holding the file name.
        public override bool equals(object o) {
            return o is LinkbaseDocument && java.lang.String.instancehelper_equalsIgnoreCase(((LinkbaseDocument)o).getFileName(), getFileName());
        }

        public virtual string getFileName() {
            return fileName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
          159,
          185,
          232,
          74,
          171,
          171,
          171,
          171,
          235,
          73,
          167,
          135,
          103,
          103,
          107,
          103,
          199,
          231,
          74,
          235,
          11,
          107,
          139
         })]
        public LinkbaseDocument() {
            // Every string starts as "" and each list starts empty, so their getters do not return
            // null on a new document, while rootObj and orderMap stay null.
            id = "";
            fileName = "";
            arrRoleref = new ArrayList();
            arrExtendedLink = new ArrayList();
            arrArcRoleRef = new ArrayList();
            requiredFlag = true;
            parentReferenceFlag = false;
            sx = false;
            isbaseAttribute = false;
            schemaLocation = "";
            sy = false;
            sz = false;
            tb = 0;
            InavlidTypeElement = new ArrayList();
            id = "";
            fileName = "";
        }

        public virtual int isCommentPresent() {
            return tb;
        }

        public virtual void setCommentPresent(int isCommentPresent) {
            tb = isCommentPresent;
        }

        [Signature("()Ljava/util/List<Ljava/lang/String;>;")]
        public virtual List getInavlidTypeElement() {
            return InavlidTypeElement;
        }

        [Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
        public virtual void setInavlidTypeElement(List inavlidTypeElement) {
            InavlidTypeElement = inavlidTypeElement;
        }

        public virtual string getId() {
            return id;
        }

        public virtual void setId(string id) {
            this.id = id;
        }

        public virtual RootXsd getRootObj() {
            return rootObj;
        }

        public virtual void setRootObj(RootXsd rootObj) {
            this.rootObj = rootObj;
        }

        public virtual void setFileName(string fileName) {
            this.fileName = fileName;
        }

        [Signature("(Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/RoleRef;>;)V")]
        public virtual void setArrRoleref(ArrayList arrRoleref) {
            this.arrRoleref = arrRoleref;
        }

        [Signature("(Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/ExtendedLink;>;)V")]
        public virtual void setArrExtendedLink(ArrayList arrExtendedLink) {
            this.arrExtendedLink = arrExtendedLink;
        }

        public static long getSerialVersionUID() {
            return 1505475628747167893L;
        }

        [Signature("()Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/ArcRoleRef;>;")]
        public virtual ArrayList getArrArcRoleRef() {
            return arrArcRoleRef;
        }

        [Signature("(Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/ArcRoleRef;>;)V")]
        public virtual void setArrArcRoleRef(ArrayList arrArcRoleRef) {
            this.arrArcRoleRef = arrArcRoleRef;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
          159,
          85,
          163,
          103,
          102,
          146
         })]
        public virtual void setFlag(bool flag) {
            // Registration happens only for true. Passing false clears the field but leaves any
            // earlier entry in the shared map as it was, and a later setFileName does not re-key
            // that entry.
            bool flag1 = flag;
            this.flag = flag1;
            if (flag1)
                SharedDAO.getSharedHash().put(fileName, this);
        }

        [Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Integer;>;")]
        public virtual HashMap getOrderMap() {
            return orderMap;
        }

        [Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Integer;>;)V")]
        public virtual void setOrderMap(HashMap orderMap) {
            this.orderMap = orderMap;
        }

        public virtual bool isRequiredFlag() {
            return requiredFlag;
        }

        public virtual void setRequiredFlag(bool requiredFlag) {
            this.requiredFlag = requiredFlag;
        }

        public virtual bool isParentReferenceFlag() {
            return parentReferenceFlag;
        }

        public virtual void setParentReferenceFlag(bool parentReferenceFlag) {
            bool flag = parentReferenceFlag;
            this.parentReferenceFlag = flag;
        }

        public virtual int getLinenumber() {
            return linenumber;
        }

        public virtual void setLinenumber(int linenumber) {
            this.linenumber = linenumber;
        }

        public virtual bool isElementDefinition() {
            return sx;
        }

        public virtual void setElementDefinition(bool isElementDefinition) {
            sx = isElementDefinition;
        }

        public virtual bool isIsbaseAttribute() {
            return isbaseAttribute;
        }

        public virtual void setIsbaseAttribute(bool isbaseAttribute) {
            bool flag = isbaseAttribute;
            this.isbaseAttribute = flag;
        }

        public virtual string getSchemaLocation() {
            return schemaLocation;
        }

        public virtual void setSchemaLocation(string schemaLocation) {
            this.schemaLocation = schemaLocation;
        }

        public virtual bool isInvalidElement() {
            return sy;
        }

        public virtual void setInvalidElement(bool isInvalidElement) {
            sy = isInvalidElement;
        }

        public virtual bool isRoot() {
            return sz;
        }

        public virtual void setRoot(bool isRoot) {
            sz = isRoot;
        }

        [HideFromJava]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
            // Forwards .NET serialization to IKVM's writeObject, so the fields are written the
            // same way Java serialization would write them.
            ikvm.@internal.Serialization.writeObject(this, info);
        }

        // The explicit interface member only calls the protected virtual method, so a subclass
        // overrides serialization in one place.
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
            GetObjectData(info, context);
        }

        [HideFromJava]
        protected LinkbaseDocument(SerializationInfo info, StreamingContext context) {
            // The fields are read back by readObject. The defaults of the public constructor are
            // not applied on this path, so every value comes from the stream.
            ikvm.@internal.Serialization.readObject(this, info);
        }
    }
}
