<%@ Application Inherits="WebiDEAL.MvcApplication" Language="C#" %>
