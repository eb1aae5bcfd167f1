using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
 
using tordenia.CATone.WSModel;
 
namespace tordenia.EllaZa.WSProxy
{
}
