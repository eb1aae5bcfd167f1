<%@ Control Language="C#" Inherits="tordenia.CATone.Web.Controls.FaceRecognition" %>
