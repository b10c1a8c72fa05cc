/*
 * Holds one node of a tree: a string value and a set of child HyperCube nodes. The child set
 * starts empty, and setChild can replace it whole.
 */
using IKVM.Attributes;
using java.lang;
using java.util;
using System.Runtime.CompilerServices;

namespace com.brarozo.xbrl.validator.dao {
    public class HyperCube : Object {
        [Signature("Ljava/util/HashSet<Lcom/brarozo/xbrl/validator/dao/HyperCube;>;")]
        private HashSet child;
        private string value;

        public virtual string getValue() {
            return value;
        }

        [Signature("()Ljava/util/HashSet<Lcom/brarozo/xbrl/validator/dao/HyperCube;>;")]
        public virtual HashSet getChild() {
            return child;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
          159,
          151,
          136,
          16
         })]
        public HyperCube() {
            child = new HashSet();
        }

        public virtual void setValue(string value) {
            this.value = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
          159,
          158,
          96,
          98,
          127,
          3
         })]
        public override int hashCode() {
            // The hash comes only from value, and the children are ignored: a null value gives 31
            // * 1 + 0 = 31. Since value can change, set it before the node goes into any hash set.
            int num = 1;
            return 31 * num + ((value != null) ? java.lang.String.instancehelper_hashCode(value) : 0);
        }

        [Signature("(Ljava/util/HashSet<Lcom/brarozo/xbrl/validator/dao/HyperCube;>;)V")]
        public virtual void setChild(HashSet child) {
            this.child = child;
        }
    }
}
