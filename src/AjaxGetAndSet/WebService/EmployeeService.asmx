<%@ WebService Language="C#" CodeBehind="EmployeeService.asmx.cs" Class="AjaxGetAndSet.WebService.EmployeeService" %>
