/*
 * Holds namespace state for each instance: the constructor starts two empty java.util lists and an
 * empty string, and one log4j logger is shared by the whole class.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using com.brarozo.xbrl.validator;
using IKVM.Attributes;
using java.io;
using java.lang;
using java.util;
using org.apache.log4j;
using Object = System.Object;

namespace com.brarozo.xbrl.validator.ElementValidators
{
    public class NamespaceValidator : Object
    {
        public NamespaceValidator()
        {
            this.arrNamespace = new java.util.ArrayList();
            this.nameSpaceList = "";
            this.arrAddInfo = new java.util.ArrayList();
        }

        internal java.util.ArrayList arrNamespace;
        internal System.String nameSpaceList;
        internal java.util.ArrayList arrAddInfo;
        private static Logger logger;
        static NamespaceValidator()
        {
            // The logger is looked up by this class's Java class object, so its output is filed
            // under that class's name.
            logger = Logger.getLogger(ikvm.@internal.ClassLiteral<NamespaceValidator>.Value);
        }
    }
}
