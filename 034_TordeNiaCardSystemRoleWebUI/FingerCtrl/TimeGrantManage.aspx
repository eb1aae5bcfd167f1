<%@ Page Language="C#" AutoEventWireup="true" Inherits="MELTERIA.WebUI.FingerCtrl.TimeGrantManage" %>
