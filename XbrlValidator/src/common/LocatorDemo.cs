/*
 * A SAX content handler that keeps the parser's Locator so it can report where in the document
 * something was found. printLocation prints a message with the locator's current line and column
 * and returns the line. It also holds a list of Context objects that starts empty and that callers
 * can read or replace. Most of the other callbacks do nothing.
 */
using System;

namespace com.brarozo.xbrl.validator.common {
	
	[global::IKVM.Attributes.Implements(new string[] {
			"org.xml.sax.ContentHandler"})]
	public class LocatorDemo : global::java.lang.Object, global::org.xml.sax.ContentHandler {
		
		// setArrContext replaces this reference, so the caller's list is shared rather than
		// copied.
		[global::IKVM.Attributes.Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Context;>;")]
		private global::java.util.List arrContext;
		
		// The parser sets this through setDocumentLocator. If the parser never supplies a locator
		// it stays null, and printLocation would then throw NullPointerException.
		private global::org.xml.sax.Locator locator;
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LocatorDemo()
		{
			this.arrContext = new global::java.util.ArrayList();
		}
		
		public virtual void setDocumentLocator(global::org.xml.sax.Locator locator)
		{
			this.locator = locator;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int printLocation(string error)
		{
			// The values describe the position of the event being handled when this runs. A SAX
			// Locator reports -1 for a line or column it doesn't know.
			int lineNumber = this.locator.getLineNumber();
			int columnNumber = this.locator.getColumnNumber();
			global::java.lang.System.@out.println(error + " at line " + lineNumber + "; column " + columnNumber);
			return lineNumber;
		}
		
		public virtual void startDocument()
		{
		}
		
		public virtual void endDocument()
		{
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void startElement(string namespaceURI, string localName, string qualifiedName, global::org.xml.sax.Attributes atts)
		{
			throw new global::java.lang.Error("Unresolved compilation problem: \n\tThe method XhtmlValidate(String, Attributes) is undefined for the type CommonValidator\n");
		}
		
		public virtual void endElement(string namespaceURI, string localName, string qualifiedName)
		{
		}
		
		public virtual void characters(char[] text, int start, int length)
		{
		}
		
		public virtual void startPrefixMapping(string prefix, string uri)
		{
		}
		
		public virtual void endPrefixMapping(string prefix)
		{
		}
		
		public virtual void ignorableWhitespace(char[] text, int start, int length)
		{
		}
		
		public virtual void processingInstruction(string target, string data)
		{
		}
		
		public virtual void skippedEntity(string name)
		{
		}
		
		[global::IKVM.Attributes.Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Context;>;")]
		public virtual global::java.util.List getArrContext()
		{
			return this.arrContext;
		}
		
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Context;>;)V")]
		public virtual void setArrContext(global::java.util.List arrContext)
		{
			this.arrContext = arrContext;
		}
	}
}
