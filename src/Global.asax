<%@ Application Inherits="testweb.MvcApplication" %>
