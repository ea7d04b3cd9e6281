<%@ WebService Language="C#" Class="TelteRo.WSE.InternalTools.Gateway" %>
