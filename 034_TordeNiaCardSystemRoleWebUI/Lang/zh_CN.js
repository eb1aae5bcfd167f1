// 简体中文: the texts of the pages are written in it, so the dictionary is empty
var lang = {};
