// ImageConvertUtil, which the customers' uploads call under tordenia.os.Util, stands in ALROREN.AM.Unity (037) with the members they use
global using ImageConvertUtil = ALROREN.AM.Unity.Common.ImageConvertUtil;
