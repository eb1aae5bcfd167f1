// ImageConvertUtil, which the communicators' uploads call under tordenia.os.Util, stands in ALROREN.AM.Unity (037) with the members they use (as in 075)
global using ImageConvertUtil = ALROREN.AM.Unity.Common.ImageConvertUtil;
