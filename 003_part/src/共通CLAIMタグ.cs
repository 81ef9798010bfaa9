/*
 * Names of the root Mml element and its version attribute, and of the body, section, paragraph and
 * module-item elements inside it.
 */
using System;

namespace 電子カルテ
{
    public class 共通CLAIMタグ
    {
        public const string Mml       = "Mml";
        public const string Version   = "version";
        public const string ボディ      = "MmlBody";
        public const string セクション   = "section";
        public const string パラグラフ   = "paragraph";
        public const string モジュール   = "MmlModuleItem";
    }
}
