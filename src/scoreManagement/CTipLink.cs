/*
 * Joins two tips, stored by their ids, as either a chain or a long link. The chain width is a
 * fixed 6, and id is assigned after construction through its setter.
 */
namespace RmsCreator.scoreManagement
{
    public class CTipLink
    {
        public enum ELinkType
        {
            eChain = 0,
            eLong,
        }
        const int kChainWidth = 6;
        ELinkType fLinkType;
        int fForwardTipId;
        int fBackTipId;
        public int id { get; set; }
        public int chainWidth { get { return kChainWidth; } }
        private CTipLink() { }
        /// <summary>
        /// Note the argument order: the back tip comes first, then the forward tip.
        /// </summary>
        public CTipLink(int backTipId, int forwardTipId, ELinkType linkType)
        {
            fLinkType = linkType;
            fBackTipId = backTipId;
            fForwardTipId = forwardTipId;
        }
        public ELinkType linkType { get { return fLinkType; } }
        public int forwardTipId { get { return fForwardTipId; } }
        public int backTipId { get { return fBackTipId; } }
    }
}
