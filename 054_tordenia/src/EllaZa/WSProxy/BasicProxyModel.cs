using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
 
using tordenia.EllaZa.WSModel;
 
namespace tordenia.EllaZa.WSProxy
{
}
