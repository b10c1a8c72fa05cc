/*
 * Holds a form and its template: their ids and names, a ToRun integer and a CanChange flag. Each
 * value is exposed through a get/set property over a private field, with no validation or logic.
 */
namespace BridgeTool.BO
{
    public class FormDetailsBO
    {
        private int formId;
        private int templateId;
        private string formName;
        private string templateName;
        private int toRun;
        private bool canChange;
	    public int FormId
	    {
		    get { return formId;}
		    set { formId = value;}
	    }

        public int TemplateId
	    {
		    get { return templateId;}
		    set { templateId = value;}
	    }
    	
	    public string FormName
	    {
		    get { return formName;}
		    set { formName = value;}
	    }
    	
	    public string TemplateName
	    {
		    get { return templateName;}
		    set { templateName = value;}
	    }
    	
	    public int ToRun
	    {
		    get { return toRun;}
		    set { toRun = value;}
	    }
    	
	    public bool CanChange
	    {
		    get { return canChange;}
		    set { canChange = value;}
	    }
    	

    }
}
