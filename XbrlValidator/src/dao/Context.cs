/*
 * Holds one context record (id, entity, context-level segment, period, source line number, a fact
 * set and a validation flag) and answers equality and dimension queries over it. The equality
 * methods test entity, segment and period together. usgaapequals relaxes that test to entity
 * identifier and period when one side carries dimension members and the other's entity segment has
 * none. The dimension helpers read the context-level segment first and then the entity's segment.
 * They feed dimension names and member text into lists or a map that the caller owns and keeps
 * after the call. Serialization is handed to IKVM's Java-serialization bridge.
 */
using System;

using System.Collections.Generic;

using System.Runtime.CompilerServices;

using System.Runtime.Serialization;

using ikvm.@internal;

using IKVM.Attributes;

using IKVM.Runtime;


namespace com.brarozo.xbrl.validator.dao
{
    [Serializable]
    public class Context : java.lang.Object, java.io.Serializable.__Interface, ISerializable
    {
        /// <summary>
        /// Only stored and returned here; both public constructors start it false.
        /// </summary>
        private bool validateContextDimension;

        /// <summary>
        /// Both public constructors create it empty. setFactSet stores the caller's set itself, so
        /// that set becomes shared with this context.
        /// </summary>
        private java.util.HashSet factSet;

        private string id;

        /// <summary>
        /// Context-level segment, separate from the segment held inside entity; the dimension
        /// helpers read both, this one first.
        /// </summary>
        private Segment segment;

        private Entity entity;

        private Period period;

        /// <summary>
        /// No constructor sets it, so it reads 0 until setLinenumber is called.
        /// </summary>
        private int linenumber;

        public virtual Segment getSegm()
        {
            return segment;
        }

        public virtual Entity getEntity()
        {
            return entity;
        }

        /// <summary>
        /// Lists member text contents in order: each explicit member of the given segment, then the
        /// entity segment's members via the single-argument overload. For example, segment members
        /// with text A and B plus one entity member with text C give [A, B, C]. Unlike the entity
        /// overload, this loop has no null checks, so the segment's member list and its elements
        /// must be non-null.
        /// </summary>
        [LineNumberTable(new byte[] { 160, 212, 102, 135, 29, 242, 70, 110 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual java.util.List getDimensiontextContent(Segment segment, Entity entity)
        {
            java.util.ArrayList arrayList = new java.util.ArrayList();
            for (int index = 0; index < segment.getArrExplicitMember().size(); ++index)
                arrayList.add(((ExplicitMember)segment.getArrExplicitMember().get(index)).getTextContent());
            ((java.util.AbstractCollection)arrayList).addAll((java.util.Collection)getDimensiontextContent(entity));
            return (java.util.List)arrayList;
        }

        public virtual string getId()
        {
            return id;
        }

        public virtual int getLinenumber()
        {
            return linenumber;
        }

        public virtual Period getPeriod()
        {
            return period;
        }

        /// <summary>
        /// True only when entity, segment and period each report equal through their own equals,
        /// checked in that order with short-circuiting. Because the parameter is Context, C# picks
        /// this overload over Object.equals only when the argument's static type is Context.
        /// </summary>
        [LineNumberTable(new byte[] { 161, 16, 127, 13, 118, 98 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool equals(Context context)
        {
            return (this).getEntity().equals((object)context.getEntity()) && (this).getSegm().equals((object)context.getSegm()) && ((this).getPeriod().equals((object)context.getPeriod()) ? 1 : 0) != 0;
        }

        /// <summary>
        /// Compares with a relaxed rule when one side carries dimension members and the other's
        /// entity segment has no explicit members. In that case only the entity identifier and the
        /// period must match, and segments are ignored.
        /// </summary>
        [LineNumberTable(new byte[] { 161, 22, 123, 127, 16, 118, 154, 127, 1, 118, 98, 130, 123, 127, 16, 118, 154, 127, 1, 118, 98, 130, 127, 13, 118, 98 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool usgaapequals(Context context)
        {
            // This side counts as dimensional when its entity segment's first explicit member has
            // a local name not ending in "explicitMember", or when its own segment has any
            // explicit member. && binds tighter than ||, and the size check guards get(0).
            // Example: this segment holds one member and the other's entity segment is empty, so
            // only identifiers and periods decide.
            if (((this).getEntity().getSegment().getArrExplicitMember().size() > 0 && !java.lang.String.instancehelper_endsWith(((ExplicitMember)(this).getEntity().getSegment().getArrExplicitMember().get(0)).getLocalName(), "explicitMember") || (this).getSegm().getArrExplicitMember().size() > 0) && context.getEntity().getSegment().getArrExplicitMember().size() == 0)
                return (this).getEntity().getIdentifier().equals((object)context.getEntity().getIdentifier()) && (this).getPeriod().equals((object)context.getPeriod());
            // Same test as the previous one, with the roles of this and context swapped.
            if ((context.getEntity().getSegment().getArrExplicitMember().size() > 0 && !java.lang.String.instancehelper_endsWith(((ExplicitMember)context.getEntity().getSegment().getArrExplicitMember().get(0)).getLocalName(), "explicitMember") || context.getSegm().getArrExplicitMember().size() > 0) && (this).getEntity().getSegment().getArrExplicitMember().size() == 0)
                return (this).getEntity().getIdentifier().equals((object)context.getEntity().getIdentifier()) && (this).getPeriod().equals((object)context.getPeriod());
            // Neither relaxed case applied, so the full three-part test of equals(Context) is
            // used.
            return (this).getEntity().equals((object)context.getEntity()) && (this).getSegm().equals((object)context.getSegm()) && (this).getPeriod().equals((object)context.getPeriod());
        }

        /// <summary>
        /// Appends explicit dimension names to contextDimList, their text contents to
        /// contextDomainList and typed dimension names to contextTypedDimList, then does the same
        /// for the entity's segment. Nulls are skipped per list. A member with a name but null text
        /// therefore lengthens contextDimList only, and the two lists can stop lining up by index.
        /// </summary>
        [LineNumberTable(new byte[] { 160, 67, 102, 96, 96, 113, 135, 119, 183, 102, 104, 102, 233, 55, 242, 78, 113, 103, 215, 102, 233, 58, 242, 76, 140 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual java.util.List getDimension(Segment segment, Entity entity, java.util.List contextDimList, java.util.List contextDomainList, java.util.List contextTypedDimList)
        {
            java.util.ArrayList arrayList = new java.util.ArrayList();
            if (segment.getArrExplicitMember().size() > 0)
            {
                for (int index = 0; index < segment.getArrExplicitMember().size(); ++index)
                {
                    string dimensionName = ((ExplicitMember)segment.getArrExplicitMember().get(index)).getDimensionName();
                    string textContent = ((ExplicitMember)segment.getArrExplicitMember().get(index)).getTextContent();
                    if (dimensionName != null)
                        contextDimList.add(dimensionName);
                    if (textContent != null)
                        contextDomainList.add(textContent);
                }
            }
            if (segment.getArrTypedMember().size() > 0)
            {
                for (int index = 0; index < segment.getArrTypedMember().size(); ++index)
                {
                    string dimensionName = ((TypedMember)segment.getArrTypedMember().get(index)).getDimensionName();
                    if (dimensionName != null)
                        contextTypedDimList.add(dimensionName);
                }
            }
            // Entity entries are appended after the segment's, so every list holds segment values
            // first.
            this.getDimension(entity, contextDimList, contextDomainList, contextTypedDimList);
            // This list is created here and nothing is added to it. The collected values are in
            // the three lists passed in.
            return (java.util.List)arrayList;
        }

        /// <summary>
        /// Collects the text content of each non-null explicit member in the entity's segment. A
        /// null member list gives an empty result, but entity and its segment must be non-null.
        /// </summary>
        [LineNumberTable(new byte[] { 160, 224, 102, 112, 103, 150, byte.MaxValue, 3, 61, 247, 72 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual java.util.List getDimensiontextContent(Entity entity)
        {
            java.util.ArrayList arrayList = new java.util.ArrayList();
            if (entity.getSegment().getArrExplicitMember() != null)
            {
                for (int index = 0; index < entity.getSegment().getArrExplicitMember().size(); ++index)
                {
                    if (entity.getSegment().getArrExplicitMember().get(index) != null)
                        arrayList.add(((ExplicitMember)entity.getSegment().getArrExplicitMember().get(index)).getTextContent());
                }
            }
            return (java.util.List)arrayList;
        }

        /// <summary>
        /// Entity-side half of getDimension. It skips null explicit members and a null explicit
        /// list, and keeps the same per-list null skipping for names and text.
        /// </summary>
        [LineNumberTable(new byte[] { 160, 105, 96, 96, 112, 103, 150, 124, 156, 102, 104, 102, 232, 55, 250, 78, 135, 188, 102, 233, 58, 247, 77 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void getDimension(Entity entity, java.util.List contextDimList, java.util.List contextDomainList, java.util.List contextTypedDimList)
        {
            if (entity.getSegment().getArrExplicitMember() != null)
            {
                for (int index = 0; index < entity.getSegment().getArrExplicitMember().size(); ++index)
                {
                    if (entity.getSegment().getArrExplicitMember().get(index) != null)
                    {
                        string dimensionName = ((ExplicitMember)entity.getSegment().getArrExplicitMember().get(index)).getDimensionName();
                        string textContent = ((ExplicitMember)entity.getSegment().getArrExplicitMember().get(index)).getTextContent();
                        if (dimensionName != null)
                            contextDimList.add(dimensionName);
                        if (textContent != null)
                            contextDomainList.add(textContent);
                    }
                }
            }
            // Unlike the explicit list, the typed-member list is read without a null check, so it
            // must be non-null.
            for (int index = 0; index < entity.getSegment().getArrTypedMember().size(); ++index)
            {
                string dimensionName = ((TypedMember)entity.getSegment().getArrTypedMember().get(index)).getDimensionName();
                if (dimensionName != null)
                    contextTypedDimList.add(dimensionName);
            }
        }

        /// <summary>
        /// Puts each explicit member into the caller's map as dimension name to text content, and
        /// collects typed dimension names into contextTypedDimList, segment first and then the
        /// entity's segment. Names and text are put even when null. A repeated name overwrites the
        /// earlier entry: if the segment maps D to X and the entity's segment maps D to Y, the map
        /// ends with D to Y. The map returned is the one passed in.
        /// </summary>
        [LineNumberTable(new byte[] { 160, 140, 102, 96, 96, 113, 135, 119, 119, 233, 60, 242, 79, 113, 103, 215, 102, 233, 58, 242, 76, 138 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual java.util.HashMap getDimensionMap(Segment segment, Entity entity, java.util.HashMap dimensionDomainMap, java.util.List contextTypedDimList)
        {
            new java.util.ArrayList();
            if (segment.getArrExplicitMember().size() > 0)
            {
                for (int index = 0; index < segment.getArrExplicitMember().size(); ++index)
                {
                    string dimensionName = ((ExplicitMember)segment.getArrExplicitMember().get(index)).getDimensionName();
                    string textContent = ((ExplicitMember)segment.getArrExplicitMember().get(index)).getTextContent();
                    dimensionDomainMap.put(dimensionName, textContent);
                }
            }
            if (segment.getArrTypedMember().size() > 0)
            {
                for (int index = 0; index < segment.getArrTypedMember().size(); ++index)
                {
                    string dimensionName = ((TypedMember)segment.getArrTypedMember().get(index)).getDimensionName();
                    if (dimensionName != null)
                        contextTypedDimList.add(dimensionName);
                }
            }
            this.getDimensionMap(entity, dimensionDomainMap, contextTypedDimList);
            return dimensionDomainMap;
        }

        /// <summary>
        /// Starts with an empty id and fresh segment, entity and period objects, so those getters
        /// return non-null references on a new instance.
        /// </summary>
        [LineNumberTable(new byte[] { 0, 232, 43, 112, 231, 85, 107, 107, 107, 107 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Context()
        {
            (this).validateContextDimension = false;
            this.factSet = new java.util.HashSet();
            (this).id = "";
            (this).segment = new Segment();
            (this).entity = new Entity();
            (this).period = new Period();
        }

        public virtual void setLinenumber(int linenumber)
        {
            (this).linenumber = linenumber;
        }

        public virtual void setId(string id)
        {
            (this).id = id;
        }

        /// <summary>
        /// Entity-side half of getDimensionMap. It runs after the segment entries, so its values
        /// win on duplicate dimension names.
        /// </summary>
        [LineNumberTable(new byte[] { 160, 179, 96, 96, 112, 103, 150, 124, 124, 233, 59, 247, 78, 135, 188, 102, 232, 58, 247, 77 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void getDimensionMap(Entity entity, java.util.HashMap dimensionDomainMap, java.util.List contextTypedDimList)
        {
            if (entity.getSegment().getArrExplicitMember() != null)
            {
                for (int index = 0; index < entity.getSegment().getArrExplicitMember().size(); ++index)
                {
                    if (entity.getSegment().getArrExplicitMember().get(index) != null)
                    {
                        string dimensionName = ((ExplicitMember)entity.getSegment().getArrExplicitMember().get(index)).getDimensionName();
                        string textContent = ((ExplicitMember)entity.getSegment().getArrExplicitMember().get(index)).getTextContent();
                        dimensionDomainMap.put(dimensionName, textContent);
                    }
                }
            }
            for (int index = 0; index < entity.getSegment().getArrTypedMember().size(); ++index)
            {
                string dimensionName = ((TypedMember)entity.getSegment().getArrTypedMember().get(index)).getDimensionName();
                if (dimensionName != null)
                    contextTypedDimList.add(dimensionName);
            }
        }

        public virtual bool isValidateContextDimension()
        {
            return validateContextDimension;
        }

        public virtual void setValidateContextDimension(bool validateContextDimension)
        {
            this.validateContextDimension = validateContextDimension;
        }

        public virtual java.util.HashSet getFactSet()
        {
            return factSet;
        }

        public virtual void setFactSet(java.util.HashSet factSet)
        {
            (this).factSet = factSet;
        }

        /// <summary>
        /// Unlike the parameterless constructor, this leaves segment, entity and period null. Set
        /// them before calling equals, usgaapequals or the dimension helpers, which dereference
        /// them.
        /// </summary>
        [LineNumberTable(new byte[] { 7, 232, 36, 112, 231, 92, 135 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Context(string id)
        {
            (this).validateContextDimension = false;
            this.factSet = new java.util.HashSet();
            (this).id = id;
        }

        public virtual void setSegm(Segment segm)
        {
            (this).segment = segm;
        }

        [LineNumberTable(102)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string toString()
        {
            return new java.lang.StringBuilder().append((object)(this).id).append(" - Line: ").append(this.getLinenumber()).toString();
        }

        public virtual void setPeriod(Period period)
        {
            (this).period = period;
        }

        public virtual void setEntity(Entity entity)
        {
            (this).entity = entity;
        }

        /// <summary>
        /// Same three-part test as equals(Context): entity, segment and period must all match.
        /// </summary>
        [LineNumberTable(new byte[] { 161, 49, 127, 13, 118, 98 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool cheContextEqualVELDALIX(Context context)
        {
            return (this).getEntity().equals((object)context.getEntity()) && (this).getSegm().equals((object)context.getSegm()) && ((this).getPeriod().equals((object)context.getPeriod()) ? 1 : 0) != 0;
        }

        /// <summary>
        /// Hands the object's fields to IKVM's Java serialization writer. Subclasses can override
        /// this protected method to change what is written.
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
        /// Deserialization constructor. Fields are filled by readObject, not by the setup in the
        /// public constructors.
        /// </summary>
        [HideFromJava]
        protected Context(SerializationInfo info, StreamingContext context)
        {
            ikvm.@internal.Serialization.readObject(this, info);
        }
    }
}
