<%@ Application Language="C#" ClassName="GlobalApplication" Inherits="ASP.global_asax" %>
