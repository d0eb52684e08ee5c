public enum eContentTransferType
{
    NotSet = 0,
    ImageData = 1,
    DrawingCanvas = 2,
    AcknowledgeComplete = 3,
}
