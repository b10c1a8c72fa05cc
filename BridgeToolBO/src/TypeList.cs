namespace BridgeTool.BO
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The list of elements. 
    /// This will be used for containing the element corresponding to type = Rows,Columns,Context,Dimension.
    /// </summary>
    public class TypeList
    {
        #region Declaration

        //List containing list of Type Element.
        public List<TypeElement> obj_typeElement = null;

        #endregion


        #region Constructor
        public TypeList()
        {
            // Created here, so the list is empty but never null.
            obj_typeElement = new List<TypeElement>();

        }
        #endregion
    }
}
