/*
 * Tracks whether an XQJ object is closed and, through an optional container, treats it as closed
 * once its container is closed. checkNotClosed turns that state into an XQException.
 */
using IKVM.Attributes;
using javax.xml.xquery;

namespace net.sf.saxon.xqj
{
    public abstract class Closable : java.lang.Object
    {
        private Closable container;

        private bool closed;

        public Closable()
        {
            container = null;
            closed = false;
        }

        public void close()
        {
            closed = true;
        }

        /// <summary>
        /// Closing is passed down lazily: a child is marked closed only when queried after its
        /// container closed, and the check walks up the whole container chain.
        /// </summary>
        public bool isClosed()
        {
            if (container != null && container.isClosed())
            {
                close();
            }
            return closed;
        }

        public void setClosableContainer(Closable container)
        {
            this.container = container;
        }

        [Throws(new string[] { "javax.xml.xquery.XQException" })]
        internal void checkNotClosed()
        {
            if (isClosed())
            {
                throw new XQException("The XQJ object has been closed");
            }
        }
    }
}
