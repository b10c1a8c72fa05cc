/*
 * Runs ad hoc XQuery text through Saxon behind the XQJ XQExpression interface. Each executeQuery
 * overload compiles the string, Reader or stream with the Saxon static query context obtained from
 * sqc. It then wraps the compiled query in a SaxonXQPreparedExpression that shares this object's
 * connection, static context and dynamic context, and executes it at once. Saxon XPathException,
 * and for the Reader and stream forms IOException, is rethrown as XQException with the original as
 * cause. Every public method first calls checkNotClosed. Only the string overload registers the
 * returned sequence with this expression as its closable container.
 */
namespace net.sf.saxon.xqj
{
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "javax.xml.xquery.XQExpression" })]
    public class SaxonXQExpression : SaxonXQDynamicContext, javax.xml.xquery.XQDynamicContext, javax.xml.xquery.XQExpression
    {
        // Takes the static context from the connection and casts it, so a connection whose static
        // context is not a SaxonXQStaticContext makes construction fail with a cast exception.
        internal SaxonXQExpression(SaxonXQConnection sqc)
        {
            base.connection = sqc;
            // Each expression gets its own dynamic context built from the connection's
            // configuration, so bindings made on one expression do not reach another expression
            // from the same connection.
            this.context = new net.sf.saxon.query.DynamicQueryContext(sqc.getConfiguration());
            this.sqc = (SaxonXQStaticContext)sqc.getStaticContext();
            base.setClosableContainer(sqc);
        }

        // Handed to every prepared expression this object creates, so all of its queries receive
        // the same dynamic context.
        internal net.sf.saxon.query.DynamicQueryContext context;
        // Despite sharing its name with the constructor parameter, this field holds the static
        // context, not the connection; every executeQuery overload compiles with it.
        internal SaxonXQStaticContext sqc;


        internal bool closed;

        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "javax.xml.xquery.XQException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 191, 134 })]
        public virtual void cancel()
        {
            this.checkNotClosed();
        }

        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "javax.xml.xquery.XQException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 9, 102 })]
        public virtual void executeCommand(string command)
        {
            // Always throws: checkNotClosed's error when closed, otherwise this XQException,
            // because only XQuery text is accepted.
            this.checkNotClosed();
            throw new javax.xml.xquery.XQException("Saxon does not recognize any non-XQuery commands");
        }

        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "javax.xml.xquery.XQException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 4, 102 })]
        public virtual void executeCommand(global::java.io.Reader command)
        {
            this.checkNotClosed();
            throw new javax.xml.xquery.XQException("Saxon does not recognize any non-XQuery commands");
        }


        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "javax.xml.xquery.XQException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 50, 134, 108, 104, 126, 103, 108, 127, 14, 98, 110, 106 })]
        public virtual global::javax.xml.xquery.XQResultSequence executeQuery(string query)
        {
            this.checkNotClosed();
            try
            {
                net.sf.saxon.query.StaticQueryContext env = this.sqc.getSaxonStaticQueryContext();
                // Compiles on every call with no caching, so running the same text twice compiles
                // it twice; syntax and static errors surface here as XPathException.
                net.sf.saxon.query.XQueryExpression exp = env.compileQuery(query);
                SaxonXQPreparedExpression neaxonXQPreparedExpression = new SaxonXQPreparedExpression(this.connection, exp, this.sqc, this.context);
                global::javax.xml.xquery.XQResultSequence result = neaxonXQPreparedExpression.executeQuery();
                ((Closable)result).setClosableContainer(this);
                return result;
            }
            catch (net.sf.saxon.trans.XPathException e)
            {
                // The Saxon message is copied and the original set as cause, so the caller sees an
                // XQException while the Saxon error and its trace stay reachable.
                global::javax.xml.xquery.XQException err = new javax.xml.xquery.XQException(global::java.lang.Throwable.instancehelper_getMessage(e));
                global::java.lang.Throwable.instancehelper_initCause(err, e);
                throw err;
            }
        }

        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "javax.xml.xquery.XQException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 32, 134, 108, 104, 126, 127, 38, 98, 110, 106, 104, 98, 110, 106 })]
        public virtual global::javax.xml.xquery.XQResultSequence executeQuery(global::java.io.Reader query)
        {
            this.checkNotClosed();
            try
            {
                net.sf.saxon.query.StaticQueryContext env = this.sqc.getSaxonStaticQueryContext();
                // A Reader can fail while it is being read, which is why this overload also
                // catches IOException below.
                net.sf.saxon.query.XQueryExpression exp = env.compileQuery(query);
                SaxonXQPreparedExpression neaxonXQPreparedExpression = new SaxonXQPreparedExpression(this.connection, exp, this.sqc, this.context);
                return neaxonXQPreparedExpression.executeQuery();
            }
            catch (net.sf.saxon.trans.XPathException e)
            {
                global::javax.xml.xquery.XQException err = new javax.xml.xquery.XQException(global::java.lang.Throwable.instancehelper_getMessage(e));
                global::java.lang.Throwable.instancehelper_initCause(err, e);
                throw err;
            }
            catch (global::java.io.IOException e2)
            {
                global::javax.xml.xquery.XQException err = new javax.xml.xquery.XQException(global::java.lang.Throwable.instancehelper_getMessage(e2));
                global::java.lang.Throwable.instancehelper_initCause(err, e2);
                throw err;
            }
        }

        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "javax.xml.xquery.XQException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 14, 134, 108, 105, 126, 127, 38, 98, 110, 106, 104, 98, 110, 106 })]
        public virtual global::javax.xml.xquery.XQResultSequence executeQuery(global::java.io.InputStream query)
        {
            this.checkNotClosed();
            try
            {
                net.sf.saxon.query.StaticQueryContext env = this.sqc.getSaxonStaticQueryContext();
                net.sf.saxon.query.XQueryExpression exp = env.compileQuery(query, null);
                SaxonXQPreparedExpression neaxonXQPreparedExpression = new SaxonXQPreparedExpression(this.connection, exp, this.sqc, this.context);
                return neaxonXQPreparedExpression.executeQuery();
            }
            catch (net.sf.saxon.trans.XPathException e)
            {
                global::javax.xml.xquery.XQException err = new javax.xml.xquery.XQException(global::java.lang.Throwable.instancehelper_getMessage(e));
                global::java.lang.Throwable.instancehelper_initCause(err, e);
                throw err;
            }
            catch (global::java.io.IOException e2)
            {
                global::javax.xml.xquery.XQException err = new javax.xml.xquery.XQException(global::java.lang.Throwable.instancehelper_getMessage(e2));
                global::java.lang.Throwable.instancehelper_initCause(err, e2);
                throw err;
            }
        }

        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "javax.xml.xquery.XQException" })]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 66, 102 })]
        public virtual global::javax.xml.xquery.XQStaticContext getStaticContext()
        {
            this.checkNotClosed();
            // Returns the connection's static context, not this.sqc, so with the second
            // constructor the context reported here can differ from the one queries are compiled
            // with.
            return this.connection.getStaticContext();
        }

        protected internal override net.sf.saxon.query.DynamicQueryContext getDynamicContext()
        {
            return this.context;
        }

        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "javax.xml.xquery.XQException" })]
        protected internal override SaxonXQDataFactory getDataFactory()
        {
            // The connection itself serves as the data factory.
            return this.connection;
        }

        // Uses the caller's static context directly instead of casting the connection's, so the
        // cast in the first constructor does not apply here.
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 175, 104, 103, 113, 103, 103 })]
        internal SaxonXQExpression(SaxonXQConnection sqc, SaxonXQStaticContext env)
        {
            base.connection = sqc;
            this.context = new net.sf.saxon.query.DynamicQueryContext(sqc.getConfiguration());
            this.sqc = env;
            base.setClosableContainer(sqc);
        }

        protected internal override bool externalVariableExists(javax.xml.@namespace.QName name)
        {
            // Answers true for any name without consulting a compiled query, so this check never
            // rejects a variable name.
            return true;
        }
    }
}
