namespace tordenia.CATone.WSProxy {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CommentServiceClient : System.ServiceModel.ClientBase<tordenia.CATone.WSProxy.CommentService>, tordenia.CATone.WSProxy.CommentService {
        
        public CommentServiceClient() {
        }
        
        public CommentServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CommentServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CommentServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CommentServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public tordenia.CATone.WSModel.ResResult GetCommentById(int id) {
            return base.Channel.GetCommentById(id);
        }
        
        public tordenia.CATone.WSModel.ResResult GetCommentListByUserId(int userId, int listType) {
            return base.Channel.GetCommentListByUserId(userId, listType);
        }
        
        public tordenia.CATone.WSModel.ResResult AddComment(tordenia.CATone.WSModel.CommentModel model) {
            return base.Channel.AddComment(model);
        }
        
        public tordenia.CATone.WSModel.ResResult DelComment(int id) {
            return base.Channel.DelComment(id);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateCommentStatus(tordenia.CATone.WSModel.CommentModel model) {
            return base.Channel.UpdateCommentStatus(model);
        }
        
        public tordenia.CATone.WSModel.ResResult GetCommentReplyListByCommentId(int commentId) {
            return base.Channel.GetCommentReplyListByCommentId(commentId);
        }
        
        public tordenia.CATone.WSModel.ResResult AddCommentReply(tordenia.CATone.WSModel.CommentReplyModel model) {
            return base.Channel.AddCommentReply(model);
        }
        
        public tordenia.CATone.WSModel.ResResult DelCommentReplyByCommentId(int commentId) {
            return base.Channel.DelCommentReplyByCommentId(commentId);
        }
    }
}
