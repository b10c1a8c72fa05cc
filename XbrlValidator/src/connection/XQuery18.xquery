(: The validator's XQuery module, found beside XQuery on the class path and imported by the check
   queries as: import module namespace validator = "MyXQueryLib" at "<this file>"; :)
module namespace validator = "MyXQueryLib";
