<%@ WebHandler Language="C#" CodeBehind="TreeService.ashx.cs" Class="igTreePOC.TreeService" %>
