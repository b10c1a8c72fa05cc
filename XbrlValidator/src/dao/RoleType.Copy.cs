using System;
using System.Collections;
using java.lang;
using java.util;

#if ikvm
using StringReader = java.io.StringReader;
#else
using StringReader = System.IO.StringReader;
#endif

namespace com.brarozo.xbrl.validator.dao
{

	//Role Object
	[Serializable]
    public class RoleType : java.lang.Object, java.io.Serializable.__Interface
    {

        private java.util.List usedOnList = new java.util.ArrayList();
        private string id = "";
        private string roleURI = "";
        private string definition = "";
        private int linenumber;

        public virtual string getId()
        {
            return id;
        }

        public virtual string getRoleURI()
        {
            return roleURI;
        }

        public virtual bool equals(RoleType roleType)
        {
            if (roleURI.Equals(roleType.roleURI) && definition.Equals(roleType.definition) && usedOnList.equals(roleType.usedOnList))
            {
                return true;

            }
            return false;
        }

        public virtual string getDefinition()
        {
            return definition;
        }

        public virtual java.util.List getUsedOn()
        {
            return usedOnList;
        }

        public virtual int getLinenumber()
        {
            return linenumber;
        }

        public virtual void setId(string id)
        {
            this.id = id;
        }

        public virtual void setRoleURI(string roleURI)
        {
            this.roleURI = roleURI;
        }

        public virtual void setDefinition(string definition)
        {
            this.definition = definition;
        }

        public virtual void setUsedOn(java.util.List usedOn)
        {
            this.usedOnList = usedOn;
        }

        public virtual void setLinenumber(int linenumber)
        {
            this.linenumber = linenumber;
        }
    }
}
