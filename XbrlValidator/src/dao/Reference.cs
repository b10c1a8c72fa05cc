/*
 * Holds the parts of one reference resource as plain strings, together with its link attributes, a
 * Saxon node and a line number. The members are getters and setters that store or return values as
 * given, with no checks, so any setter accepts null. Only the ref part strings feed GetHashCode,
 * so objects that differ only in label, role, id, lang, type, node or line number hash alike.
 */
using net.sf.saxon.om;

namespace com.brarozo.xbrl.validator.dao
{
	/// <summary>
	/// Marked Serializable, so each field, the node field included, is part of its serialized
	/// state.
	/// </summary>
	[System.Serializable]
	public class Reference : java.lang.Object
		{
			/// <summary>
			/// The field shares its name with the NodeInfo type; it stays null until setNodeInfo is
			/// called, and getNodeInfo returns the very object that was set.
			/// </summary>
			private NodeInfo NodeInfo;
			/// <summary>
			/// The ref fields, refPublisher through refURIDate, start null and each of them feeds
			/// GetHashCode; a getter called before its setter returns null, not an empty string.
			/// </summary>
			private System.String refPublisher;
			private System.String refName;
			private System.String refNumber;
			private System.String refIssueDate;
			private System.String refChapter;
			private System.String refArticle;
			private System.String refNote;
			private System.String refSection;
			private System.String refSubsection;
			private System.String refParagraph;
			private System.String refSubparagraph;
			private System.String refClause;
			private System.String refSubclause;
			private System.String refAppendix;
			private System.String refExample;
			private System.String refPage;
			private System.String refExhibit;
			private System.String refFootnote;
			private System.String refSentence;
			private System.String refURI;
			private System.String refURIDate;
			/// <summary>
			/// Unlike the ref fields, localName through lang start as empty strings from the
			/// constructor, so their getters return "" until set, though a setter may still store
			/// null.
			/// </summary>
			private System.String localName;
			private System.String type;
			private System.String id;
			private System.String label;
			private System.String role;
			private System.String lang;
			/// <summary>
			/// Zero until setLinenumber is called; no range is enforced, and it takes no part in
			/// the hash.
			/// </summary>
			private int linenumber;
        	
			/// <returns> Returns the label.
			/// </returns>
			virtual public System.String getLabel()
			{
				return label;
			}
			/// <returns> Returns the type.
			/// </returns>
			virtual public System.String getType()
			{
				return type;
			}
			
			/// <summary>
			/// refURI and refURIDate are plain strings; no URI or date parsing happens here, so any
			/// text, well formed or not, is kept.
			/// </summary>
			virtual public System.String getRefURI()
			{
				return refURI;
			}
			
			virtual public System.String getRefURIDate()
			{
				return refURIDate;
			}
			
			/// <returns> Returns the role.
			/// </returns>
			virtual public System.String getRole()
			{
				return role;
			}
			
			/// <returns> Returns the linenumber.
			/// </returns>
			virtual public int getLinenumber()
			{
				return this.linenumber;
			}
			
			virtual public System.String getRefName()
			{
				return refName;
			}
			
			virtual public System.String getRefIssueDate()
			{
				return refIssueDate;
			}

			/// <returns> Returns the NodeInfo.
			/// </returns>
			public virtual NodeInfo getNodeInfo()
			{
				return NodeInfo;
			}
			/// <param name="nodeInfo">NodeInfo to set.
			/// </param>
			public virtual void  setNodeInfo(NodeInfo nodeInfo)
			{
				this.NodeInfo = nodeInfo;
			}
			
			public virtual System.String getRefPublisher()
			{
				return refPublisher;
			}
			
			/// <summary>
			/// Setters overwrite without comparing or trimming; storing "" in place of null changes
			/// that field's hash term from 0 to the empty string's hash, so the two may hash
			/// differently.
			/// </summary>
			public virtual void  setRefPublisher(System.String refPublisher)
			{
				this.refPublisher = refPublisher;
			}
			
			public virtual void  setRefName(System.String refName)
			{
				this.refName = refName;
			}
			
			public virtual System.String getRefNumber()
			{
				return refNumber;
			}
			
			public virtual void  setRefNumber(System.String refNumber)
			{
				this.refNumber = refNumber;
			}
			
			public virtual void  setRefIssueDate(System.String refIssueDate)
			{
				this.refIssueDate = refIssueDate;
			}
			
			public virtual System.String getRefChapter()
			{
				return refChapter;
			}
			
			public virtual void  setRefChapter(System.String refChapter)
			{
				this.refChapter = refChapter;
			}
			
			public virtual System.String getRefArticle()
			{
				return refArticle;
			}
			
			public virtual void  setRefArticle(System.String refArticle)
			{
				this.refArticle = refArticle;
			}
			
			public virtual System.String getRefNote()
			{
				return refNote;
			}
			
			public virtual void  setRefNote(System.String refNote)
			{
				this.refNote = refNote;
			}
			
			public virtual System.String getRefSection()
			{
				return refSection;
			}
			
			public virtual void  setRefSection(System.String refSection)
			{
				this.refSection = refSection;
			}
			
			public virtual System.String getRefSubsection()
			{
				return refSubsection;
			}
			
			public virtual void  setRefSubsection(System.String refSubsection)
			{
				this.refSubsection = refSubsection;
			}
			
			public virtual System.String getRefParagraph()
			{
				return refParagraph;
			}
			
			public virtual void  setRefParagraph(System.String refParagraph)
			{
				this.refParagraph = refParagraph;
			}
			
			public virtual System.String getRefSubparagraph()
			{
				return refSubparagraph;
			}
			
			public virtual void  setRefSubparagraph(System.String refSubparagraph)
			{
				this.refSubparagraph = refSubparagraph;
			}
			
			public virtual System.String getRefClause()
			{
				return refClause;
			}
			
			public virtual void  setRefClause(System.String refClause)
			{
				this.refClause = refClause;
			}
			
			public virtual System.String getRefSubclause()
			{
				return refSubclause;
			}
			
			public virtual void  setRefSubclause(System.String refSubclause)
			{
				this.refSubclause = refSubclause;
			}
			
			public virtual System.String getRefAppendix()
			{
				return refAppendix;
			}

			public virtual void setRefAppendix(System.String refAppendix)
			{
				this.refAppendix = refAppendix;
			}
			
			public virtual System.String getRefExample()
			{
				return refExample;
			}
			
			public virtual void  setRefExample(System.String refExample)
			{
				this.refExample = refExample;
			}
			
			public virtual System.String getRefPage()
			{
				return refPage;
			}
			
			public virtual void  setRefPage(System.String refPage)
			{
				this.refPage = refPage;
			}
			
			public virtual System.String getRefExhibit()
			{
				return refExhibit;
			}
			
			public virtual void  setRefExhibit(System.String refExhibit)
			{
				this.refExhibit = refExhibit;
			}
			
			public virtual System.String getRefFootnote()
			{
				return refFootnote;
			}
			
			public virtual void setRefFootnote(System.String refFootnote)
			{
				this.refFootnote = refFootnote;
			}
			
			public virtual System.String getRefSentence()
			{
				return refSentence;
			}
			
			public virtual void  setRefSentence(System.String refSentence)
			{
				this.refSentence = refSentence;
			}

			public virtual void setRefURI(System.String refURI)
			{
				this.refURI = refURI;
			}
			
			public virtual void  setRefURIDate(System.String refURIDate)
			{
				this.refURIDate = refURIDate;
			}

			/// <summary> Constructor Method
			/// 
			/// </summary>
			public Reference()
			{
				// Only these six link attributes get empty strings; the ref fields, the node and
				// the line number keep their defaults of null and zero.
				localName= "";
				type     = "";
				id       = "";
				label    = "";
				role     = "";
				lang     = "";
			}
			
			/// <summary> GetLocalName Method
			/// 
			/// </summary>
			public virtual System.String getLocalName()
			{
				return localName;
			}
			
			/// <summary> SetLocalName Method
			/// 
			/// </summary>
			public virtual void  setLocalName(System.String localName)
			{
				// Passing null replaces the empty-string default, so callers cannot count on
				// getLocalName being non-null.
				this.localName = localName;
			}
			
			/// <summary> To set type
			/// </summary>
			/// <param name="type">Holds type
			/// </param>
			public virtual void  setType(System.String type)
			{
				this.type = type;
			}
			
			/// <returns> returns id
			/// </returns>
			public virtual System.String getId()
			{
				return id;
			}
			
			/// <summary> To set id
			/// </summary>
			/// <param name="id">Holds id
			/// </param>
			public virtual void  setId(System.String id)
			{
				this.id = id;
			}
			
			/// <summary> To set label
			/// </summary>
			/// <param name="label">Holds label
			/// </param>
			public virtual void  setLabel(System.String label)
			{
				this.label = label;
			}
			
			/// <summary> To set role
			/// </summary>
			/// <param name="role">Holds role
			/// </param>
			public virtual void  setRole(System.String role)
			{
				this.role = role;
			}
			
			/// <returns> returns lang
			/// </returns>
			public virtual System.String getLang()
			{
				return lang;
			}
			
			/// <summary> To set lang
			/// </summary>
			/// <param name="lang">Holds lang
			/// </param>
			public virtual void  setLang(System.String lang)
			{
				this.lang = lang;
			}
			
			/// <param name="linenumber">The linenumber to set.
			/// </param>
			public virtual void  setLinenumber(int linenumber)
			{
				this.linenumber = linenumber;
			}
			
            /// <summary>
            /// Folds the ref fields in a fixed order as result = 31 * result + hash, with null
            /// counted as 0; the order matters, so one string placed in refArticle rather than
            /// refAppendix gives a different hash.
            /// </summary>
            public override int GetHashCode()
			{
                // With every ref field null, result goes 1, 31, 961 and on to 31 to the 21st
                // power, wrapped to 32 bits.
                int prime = 31;
                int result = 1;
                // Unless the build turns on checked arithmetic, each multiply wraps on overflow
                // instead of throwing, so the sign of the final hash means nothing.
                result = prime *
                         result + (refAppendix == null ? 0 : refAppendix.GetHashCode());
                result = prime *
                         result + (refArticle == null ? 0 : refArticle.GetHashCode());
                result = prime *
                         result + (refChapter == null ? 0 : refChapter.GetHashCode());
                result = prime *
                         result + (refClause == null ? 0 : refClause.GetHashCode());
                result = prime *
                         result + (refExample == null ? 0 : refExample.GetHashCode());
                result = prime *
                         result + (refExhibit == null ? 0 : refExhibit.GetHashCode());
                result = prime *
                         result + (refFootnote == null ? 0 : refFootnote.GetHashCode());
                result = prime *
                         result + (refIssueDate == null ? 0 : refIssueDate.GetHashCode());
                result = prime *
                         result + (refName == null ? 0 : refName.GetHashCode());
                result = prime *
                         result + (refNote == null ? 0 : refNote.GetHashCode());
                result = prime *
                         result + (refNumber == null ? 0 : refNumber.GetHashCode());
                result = prime *
                         result + (refPage == null ? 0 : refPage.GetHashCode());
                result = prime *
                         result + (refParagraph == null ? 0 : refParagraph.GetHashCode());
                result = prime *
                         result + (refPublisher == null ? 0 : refPublisher.GetHashCode());
                result = prime *
                         result + (refSection == null ? 0 : refSection.GetHashCode());
                result = prime *
                         result + (refSentence == null ? 0 : refSentence.GetHashCode());
                result = prime *
                         result + (refSubclause == null ? 0 : refSubclause.GetHashCode());
                result = prime *
                         result + (refSubparagraph == null ? 0 : refSubparagraph.GetHashCode());
                result = prime *
                         result + (refSubsection == null ? 0 : refSubsection.GetHashCode());
                result = prime *
                         result + (refURI == null ? 0 : refURI.GetHashCode());
                // refURIDate is folded last, so its hash is added without a further multiply,
                // while refAppendix's hash is scaled by 31 to the 20th power.
                result = prime *
                         result + (refURIDate == null ? 0 : refURIDate.GetHashCode());
                // Equal ref strings give equal hashes within one process, since string.GetHashCode
                // is consistent for equal strings there.
                return result;
			}
        }
    }
