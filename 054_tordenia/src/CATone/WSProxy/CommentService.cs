namespace tordenia.CATone.WSProxy {
    using System;
    using tordenia.CATone.WSModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneCommentWebService.CommentService")]
    public interface CommentService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CommentService/GetCommentById", ReplyAction="http://tempuri.org/CommentService/GetCommentByIdResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CommentModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CommentReplyModel))]
        tordenia.CATone.WSModel.ResResult GetCommentById(int id);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CommentReplyModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CommentModel))]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CommentService/GetCommentListByUserId", ReplyAction="http://tempuri.org/CommentService/GetCommentListByUserIdResponse")]
        tordenia.CATone.WSModel.ResResult GetCommentListByUserId(int userId, int listType);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CommentModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CommentReplyModel))]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CommentService/AddComment", ReplyAction="http://tempuri.org/CommentService/AddCommentResponse")]
        tordenia.CATone.WSModel.ResResult AddComment(tordenia.CATone.WSModel.CommentModel model);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CommentService/DelComment", ReplyAction="http://tempuri.org/CommentService/DelCommentResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CommentModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CommentReplyModel))]
        tordenia.CATone.WSModel.ResResult DelComment(int id);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CommentReplyModel))]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CommentService/UpdateCommentStatus", ReplyAction="http://tempuri.org/CommentService/UpdateCommentStatusResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CommentModel))]
        tordenia.CATone.WSModel.ResResult UpdateCommentStatus(tordenia.CATone.WSModel.CommentModel model);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CommentReplyModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CommentModel))]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CommentService/GetCommentReplyListByCommentId", ReplyAction="http://tempuri.org/CommentService/GetCommentReplyListByCommentIdResponse")]
        tordenia.CATone.WSModel.ResResult GetCommentReplyListByCommentId(int commentId);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CommentModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CommentReplyModel))]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CommentService/AddCommentReply", ReplyAction="http://tempuri.org/CommentService/AddCommentReplyResponse")]
        tordenia.CATone.WSModel.ResResult AddCommentReply(tordenia.CATone.WSModel.CommentReplyModel model);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CommentService/DelCommentReplyByCommentId", ReplyAction="http://tempuri.org/CommentService/DelCommentReplyByCommentIdResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CommentModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.CommentReplyModel))]
        tordenia.CATone.WSModel.ResResult DelCommentReplyByCommentId(int commentId);
    }
}
