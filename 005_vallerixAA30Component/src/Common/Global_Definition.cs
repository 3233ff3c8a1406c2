using System;
using System.Windows.Forms;

namespace vallerix.AA3_0.Component.Common
{
    #region //  基础枚举定义

    /// <summary>
    /// 对齐方式
    /// </summary>
    public enum enumAlign
    {
        Left, Right, Center
    }

    /// <summary>
    /// 箭拐
    /// </summary>
    public enum enumSectionType
    {
        Increase,
        Reduce,
        Blance
    }

    /// <summary>
    /// 箭拐
    /// </summary>
    public enum enumSectionSize
    {
        Large,
        Small,
        /// <summary>
        /// None is 2; the default value of this enum is Large.
        /// </summary>
        None
    }

    /// <summary>
    /// 滚动条坐标系
    /// </summary>
    public enum enumScrollFormat
    {
        Horizontal, Vertical
    }

    /// <summary>
    /// 滚动条中的方向
    /// </summary>
    public enum enumDirection
    {
        Up,
        Down,
        Left,
        Right,
        /// <summary>
        /// None is last, so it is 4; a zero-initialized enumDirection reads as Up, not None.
        /// </summary>
        None
    }

    /// <summary>
    /// BarState对于的图片
    /// </summary>
    public enum CommentBarState
    {
        Normal,
        NewComment,
        DragLeftor,
        DragRightor,
        ReleaseLeftor,
        ReleaseRightor,
        SelectAItem
    }

    /// <summary>
    /// MeaureBox是显示PEF还是Variant
    /// </summary>
    public enum enumDrawInfStyle
    {
        PEF,
        Variant
    }

    /// <summary>
    /// TxtBox的输入格式
    /// 
    /// Normal
    ///     可以输入所有的字母、数字和特殊符号
    /// Numeral
    ///     可以输入所有的数字
    /// NoNumeral
    ///     可以输入除数字以外的所有字母和符号
    /// NoSpecial
    ///     可以输入所有字母和数字，且都被默认为大写
    /// </summary>
    public enum enumTxtFormat
    {
        Normal,
        Numeral,
        NoNumeral,
        NoSpecial
    }

    /// <summary>
    /// button的样式
    /// </summary>
    public enum enumButtonStyle
    {
        PushButtom,               //push button，通过单击的变换页面
        CommandButton           //按钮，单击运行一条命令
    }

    #endregion

    #region //SelectBox相关

    /// <summary>
    /// SelectBox内容格式
    /// </summary>
    public enum enumSelectBoxFormate
    {
        /// <summary>
        /// Values are implicit, counting from 0 in declaration order (oneColumnFreedom 0, days31 1,
        /// printNoMeasure 19); inserting or reordering shifts every later value.
        /// </summary>
        oneColumnFreedom,
        days31,
        days30,
        days29,
        days28,
        month,
        sex,
        bln,
        showRank,
        showTraffic,
        showVariate,
        hideRank,
        hideTraffic,
        hideVariate,
        dataFormat,
        timeFormat,
        searchType,
        printPEF,
        printFEV1,
        printNoMeasure,
    }

    #endregion

    #region //  Graph相关定义

    /// <summary>
    /// A value type: assignment copies all fields, and an unset instance has DateTime.MinValue
    /// bounds and zero counts.
    /// </summary>
    public struct StageInf
    {
        public DateTime Head;
        public DateTime Tail;
        public int intDays;
        public int intMonths;
        public int intYears;
    }

    #endregion

}
