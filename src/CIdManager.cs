namespace RmsCreator
{
    /// <summary>
    /// IDの共通定数
    /// </summary>
    public static class CIdManager
    {
        /// <summary>
        /// 無効なID（小節インデックスやTipのリンクIDが「なし」のとき）
        /// </summary>
        public const int kInvalidId = -1;
    }
}
