/*
 * Builds the patient chart page: a measurement chart, a side column that shows either a comment
 * box or a ranking box, patient name and ID labels, a best-value label, and two tabs that switch
 * the chart between PEF and FEV1. Comment state is passed through the static Argument.gComment and
 * Argument.gCommentTemp and the CommentManager.arryComments list. The chart and the comment box
 * raise events; the handlers here fill gCommentTemp, save through CommentManager.SaveDatabase,
 * reload the list, find the index to show, and push that comment into the box with
 * SetCommentBoxInf. On load an ID is reserved for the next new comment, and that ID is used to
 * locate the comment once the chart reports it was created. Layout is recomputed by
 * ControlsLocation on load and on every resize.
 */
using System;
using System.Windows.Forms;
using BelriDex;
using vallerix.AA3_0.Component;
using vallerix.AA3_0.ProjectOperation;

namespace vallerix.AA3_0.Container
{
    /// <summary>
    /// The graph page: the patient's chart, with the comment box or the ranking list beside it
    /// </summary>
    public class DataPanel : UserControl
    {
        #region Constructors

        /// <summary>
        /// Fonts are scaled by Argument.FontRatio, so a ratio of 1.5 gives 13.5 point labels; the
        /// captions set at the end replace the designer texts with the localized strings.
        /// </summary>
        public DataPanel()
        {
            InitializeComponent();
            lblBestValue.Font = new System.Drawing.Font("Arial", 9 * Argument.FontRatio, System.Drawing.FontStyle.Bold);
            lblBest.Font = new System.Drawing.Font("Arial", 9 * Argument.FontRatio);
            // SupportsTransparentBackColor has to be set before the next line, because WinForms
            // throws when a control without that style is given a transparent BackColor.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = System.Drawing.Color.Transparent;

            //With the multi_language show by the string

            pnlPef.strLabelText = Component.Common.globalDefinition.All_PEF;
            pnlFev1.strLabelText = Component.Common.globalDefinition.All_FEV1;
            lblPatientName.Text = Component.Common.globalDefinition.DataPanel_Sample;
            lblBest.Text = Component.Common.globalDefinition.DataPanel_Best_target;
        }

        #endregion

        #region Instance Variables

        private vallerix.AA3_0.Control.MeasurePanel measurePanel;
        private vallerix.AA3_0.Control.MeasureBox measureBox;
        private const int mintGap = 5;
        /// <summary>
        /// Horizontal gap in pixels between the right edge of the comment box and the left edge of
        /// the chart.
        /// </summary>
        private const int mintGapB = 40;
        private FilletPanel pnlPatient;
        private FilletPanel pnlBest;
        private FilletPanel pnlPef;
        private FilletPanel pnlFev1;
        private Label lblBest;
        private Label lblBestValue;
        private vallerix.AA3_0.Control.CommentBox commentBox;
        /// <summary>
        /// ID the next comment created on the chart is expected to get; it is fetched on load and
        /// again after every create or delete, and measurePanel_geventNewComment looks it up in the
        /// reloaded list.
        /// </summary>
        private int mintNewCommentID;
        private Label lblPatientName;
        private Label lblPatientNo;

        /// <summary>
        /// Be shown ranking
        /// </summary>
        private Boolean mbolShowRankingInf;

        #endregion

        #region Initialize Component

        /// <summary>
        /// Positions and sizes here are only starting values, since ControlsLocation recomputes
        /// them on load and resize; the PEF tab starts with the selected colours to match the
        /// chart's initial Pef style.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPatientName = new System.Windows.Forms.Label();
            this.lblPatientNo = new System.Windows.Forms.Label();
            this.lblBest = new System.Windows.Forms.Label();
            this.lblBestValue = new System.Windows.Forms.Label();
            this.pnlFev1 = new vallerix.AA3_0.Component.FilletPanel();
            this.pnlPef = new vallerix.AA3_0.Component.FilletPanel();
            this.pnlBest = new vallerix.AA3_0.Component.FilletPanel();
            this.measurePanel = new vallerix.AA3_0.Control.MeasurePanel();
            this.pnlPatient = new vallerix.AA3_0.Component.FilletPanel();
            this.commentBox = new vallerix.AA3_0.Control.CommentBox();
            this.measureBox = new vallerix.AA3_0.Control.MeasureBox();
            this.SuspendLayout();
            // 
            // lblPatientName
            // 
            this.lblPatientName.AutoEllipsis = true;
            this.lblPatientName.BackColor = System.Drawing.Color.White;
            this.lblPatientName.Font = new System.Drawing.Font("Arial", 8.998808F, System.Drawing.FontStyle.Bold);
            this.lblPatientName.Location = new System.Drawing.Point(8, 0);
            this.lblPatientName.Name = "lblPatientName";
            this.lblPatientName.Size = new System.Drawing.Size(184, 20);
            this.lblPatientName.TabIndex = 7;
            this.lblPatientName.Text = "SAMPLE PATIENT";
            this.lblPatientName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPatientNo
            // 
            this.lblPatientNo.BackColor = System.Drawing.Color.White;
            this.lblPatientNo.Font = new System.Drawing.Font("Arial", 8.998808F, System.Drawing.FontStyle.Bold);
            this.lblPatientNo.Location = new System.Drawing.Point(8, 16);
            this.lblPatientNo.Name = "lblPatientNo";
            this.lblPatientNo.Size = new System.Drawing.Size(184, 20);
            this.lblPatientNo.TabIndex = 8;
            this.lblPatientNo.Text = "632003-452";
            this.lblPatientNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBest
            // 
            this.lblBest.BackColor = System.Drawing.Color.White;
            this.lblBest.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.lblBest.Location = new System.Drawing.Point(279, 0);
            this.lblBest.Name = "lblBest";
            this.lblBest.Size = new System.Drawing.Size(331, 30);
            this.lblBest.TabIndex = 9;
            this.lblBest.Text = "Лучший личный результат:           л/мин. (Измерение)";
            this.lblBest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBestValue
            // 
            this.lblBestValue.BackColor = System.Drawing.Color.White;
            this.lblBestValue.Font = new System.Drawing.Font("Arial", 8.998808F, System.Drawing.FontStyle.Bold);
            this.lblBestValue.Location = new System.Drawing.Point(435, 4);
            this.lblBestValue.Name = "lblBestValue";
            this.lblBestValue.Size = new System.Drawing.Size(29, 23);
            this.lblBestValue.TabIndex = 10;
            this.lblBestValue.Text = "0";
            this.lblBestValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlFev1
            // 
            this.pnlFev1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(178)))), ((int)(((byte)(214)))));
            this.pnlFev1.bolAutoSize = false;
            this.pnlFev1.bolBorder = true;
            this.pnlFev1.colorBackGround = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(97)))), ((int)(((byte)(173)))));
            this.pnlFev1.colorBorder = System.Drawing.Color.White;
            this.pnlFev1.Font = new System.Drawing.Font("Arial", 8.998808F);
            this.pnlFev1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(178)))), ((int)(((byte)(214)))));
            this.pnlFev1.intBorderSize = 2;
            this.pnlFev1.Location = new System.Drawing.Point(616, 0);
            this.pnlFev1.Name = "pnlFev1";
            this.pnlFev1.Size = new System.Drawing.Size(42, 24);
            this.pnlFev1.strInf = "";
            this.pnlFev1.strLabelText = "FEV1";
            this.pnlFev1.TabIndex = 6;
            this.pnlFev1.Text = "pnlFev1";
            this.pnlFev1.Click += new System.EventHandler(this.pnlFev1_Click);
            // 
            // pnlPef
            // 
            this.pnlPef.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(178)))), ((int)(((byte)(214)))));
            this.pnlPef.bolAutoSize = false;
            this.pnlPef.bolBorder = true;
            this.pnlPef.colorBackGround = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(178)))), ((int)(((byte)(214)))));
            this.pnlPef.colorBorder = System.Drawing.Color.White;
            this.pnlPef.Font = new System.Drawing.Font("Arial", 8.998808F, System.Drawing.FontStyle.Bold);
            this.pnlPef.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(97)))), ((int)(((byte)(173)))));
            this.pnlPef.intBorderSize = 2;
            this.pnlPef.Location = new System.Drawing.Point(575, 0);
            this.pnlPef.Name = "pnlPef";
            this.pnlPef.Size = new System.Drawing.Size(42, 24);
            this.pnlPef.strInf = "";
            this.pnlPef.strLabelText = "PEF";
            this.pnlPef.TabIndex = 5;
            this.pnlPef.Text = "pnlPef";
            this.pnlPef.Click += new System.EventHandler(this.pnlPef_Click);
            // 
            // pnlBest
            // 
            this.pnlBest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(178)))), ((int)(((byte)(214)))));
            this.pnlBest.bolAutoSize = false;
            this.pnlBest.bolBorder = false;
            this.pnlBest.colorBackGround = System.Drawing.Color.White;
            this.pnlBest.colorBorder = System.Drawing.Color.White;
            this.pnlBest.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlBest.intBorderSize = 1;
            this.pnlBest.Location = new System.Drawing.Point(261, 0);
            this.pnlBest.Name = "pnlBest";
            this.pnlBest.Size = new System.Drawing.Size(349, 30);
            this.pnlBest.strInf = "";
            this.pnlBest.strLabelText = "";
            this.pnlBest.TabIndex = 4;
            this.pnlBest.Text = "filletPanel2";
            // 
            // measurePanel
            // 
            this.measurePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(178)))), ((int)(((byte)(214)))));
            this.measurePanel.bolDesignMode = true;
            this.measurePanel.bolTrafficLight = true;
            this.measurePanel.bolVariatePillar = true;
            this.measurePanel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.measurePanel.intCommentSelectedIndexBeShowInf = -1;
            this.measurePanel.Location = new System.Drawing.Point(224, 56);
            this.measurePanel.MeasureStyle = vallerix.AA3_0.ProjectOperation.enumMeasureStyle.Pef;
            this.measurePanel.Name = "measurePanel";
            this.measurePanel.Size = new System.Drawing.Size(522, 245);
            this.measurePanel.TabIndex = 0;
            this.measurePanel.geventSelectComment += new System.EventHandler(this.measurePanel_geventSelectComment);
            this.measurePanel.geventNewComment += new System.EventHandler(this.measurePanel_geventNewComment);
            // 
            // pnlPatient
            // 
            this.pnlPatient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(178)))), ((int)(((byte)(214)))));
            this.pnlPatient.bolAutoSize = false;
            this.pnlPatient.bolBorder = false;
            this.pnlPatient.colorBackGround = System.Drawing.Color.White;
            this.pnlPatient.colorBorder = System.Drawing.Color.White;
            this.pnlPatient.intBorderSize = 1;
            this.pnlPatient.Location = new System.Drawing.Point(0, 0);
            this.pnlPatient.Name = "pnlPatient";
            this.pnlPatient.Size = new System.Drawing.Size(200, 40);
            this.pnlPatient.strInf = "";
            this.pnlPatient.strLabelText = "";
            this.pnlPatient.TabIndex = 3;
            this.pnlPatient.Text = "filletPanel1";
            // 
            // commentBox
            // 
            this.commentBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(178)))), ((int)(((byte)(214)))));
            this.commentBox.dtDayEnd = System.DateTime.Parse("0001-01-01 00:00:00");
            this.commentBox.dtDayStart = System.DateTime.Parse("0001-01-01 00:00:00");
            this.commentBox.intCommentDegree = -1;
            this.commentBox.intCommentID = -1;
            this.commentBox.intCommentSections = 2;
            this.commentBox.intCommentSelectedIndexBeShowInf = 0;
            this.commentBox.Location = new System.Drawing.Point(0, 56);
            this.commentBox.Name = "commentBox";
            this.commentBox.Size = new System.Drawing.Size(196, 248);
            this.commentBox.strInf = "";
            this.commentBox.strValueEnd = "";
            this.commentBox.strValueStart = "";
            this.commentBox.TabIndex = 2;
            this.commentBox.geventDeleteComment += new System.EventHandler(this.commentBox_geventDeleteComment);
            this.commentBox.geventChangedComment += new System.EventHandler(this.commentBox_geventChangedComment);
            this.commentBox.geventUpdateCommentInf += new System.EventHandler(this.commentBox_geventUpdateCommentInf);
            // 
            // measureBox
            // 
            this.measureBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(178)))), ((int)(((byte)(214)))));
            this.measureBox.Location = new System.Drawing.Point(24, 56);
            this.measureBox.Name = "measureBox";
            this.measureBox.Size = new System.Drawing.Size(196, 248);
            this.measureBox.strString = "";
            this.measureBox.strValueEnd = "";
            this.measureBox.strValueStart = "";
            this.measureBox.TabIndex = 1;
            // 
            // DataPanel
            // 
            this.Controls.Add(this.lblPatientName);
            this.Controls.Add(this.pnlFev1);
            this.Controls.Add(this.pnlPef);
            this.Controls.Add(this.lblBestValue);
            this.Controls.Add(this.lblBest);
            this.Controls.Add(this.pnlBest);
            this.Controls.Add(this.measurePanel);
            this.Controls.Add(this.lblPatientNo);
            this.Controls.Add(this.pnlPatient);
            this.Controls.Add(this.commentBox);
            this.Controls.Add(this.measureBox);
            this.Name = "DataPanel";
            this.Size = new System.Drawing.Size(747, 300);
            this.Load += new System.EventHandler(this.DataPanel_Load);
            this.Resize += new System.EventHandler(this.DataPanel_Resize);
            this.ResumeLayout(false);

        }

        #endregion

        #region Instance Events

        /// <summary>
        /// Returns at once in design mode, so none of the patient, comment or measure globals are
        /// read there.
        /// </summary>
        private void DataPanel_Load(object sender, EventArgs e)
        {
            if (Argument.gbolDesignMode == true) return;

            // Setting false through the property shows the comment box and fills it from the
            // current comment list.
            bolShowRankingInf = false;
            lblPatientName.Text = Argument.gPatient.GivenName + " " + Argument.gPatient.FamilyName;
            lblPatientNo.Text = Argument.gPatient.SelectedID;

            ControlsLocation();
            mintNewCommentID = CommentManager.NewCommentID();
        }

        /// <summary>
        /// Resize event
        /// </summary>
        private void DataPanel_Resize(object sender, EventArgs e)
        {
            ControlsLocation();
        }

        public event EventHandler geventChangePefFev;

        /// <summary>
        /// ChangeMeasureStyle flips whatever measurePanel currently shows, so this check relies on
        /// Argument.gMeasureStyle.Inf agreeing with measurePanel.MeasureStyle.
        /// </summary>
        private void pnlPef_Click(object sender, EventArgs e)
        {
            if (Argument.gMeasureStyle.Inf != enumMeasureStyle.Pef)
            {
                ChangeMeasureStyle();
            }
        }

        private void pnlFev1_Click(object sender, EventArgs e)
        {
            if (Argument.gMeasureStyle.Inf != enumMeasureStyle.Forced)
            {
                ChangeMeasureStyle();
            }
        }

        /// <summary>
        /// Raised when the comment box moves its selection; the comment at that index is loaded and
        /// the chart is told to mark the same one.
        /// </summary>
        private void commentBox_geventChangedComment(object sender, EventArgs e)
        {
            if (CommentManager.arryComments.Count > 0)
            {
                SetCommentBoxInf(commentBox.intCommentSelectedIndexBeShowInf);
                measurePanel.intCommentSelectedIndexBeShowInf = commentBox.intCommentSelectedIndexBeShowInf;
            }
            else
            {
                commentBox.SetNoCommentInfState();
            }
        }

        /// <summary>
        /// Raised by the chart after Argument.gComment has been set to the selected comment; its
        /// fields go to the box, it is saved, the list is reloaded and the same comment is found
        /// again by ID.
        /// </summary>
        private void measurePanel_geventSelectComment(object sender, EventArgs e)
        {
            //Send the comment inf to commentBox
            commentBox.intCommentID = Argument.gComment.CommentID;
            commentBox.intCommentDegree = Argument.gComment.Degree;
            commentBox.dtDayStart = Argument.gComment.DayStart;
            commentBox.dtDayEnd = Argument.gComment.DayEnd;
            commentBox.strValueStart = BirdDateTime.DateTimeFormat(Argument.gComment.DayStart, Argument.gSettingsSetting.DateFormat);
            commentBox.strValueEnd = BirdDateTime.DateTimeFormat(Argument.gComment.DayEnd, Argument.gSettingsSetting.DateFormat);
            commentBox.intCommentSections = CommentManager.arryComments.Count;
            commentBox.intCommentSelectedIndexBeShowInf = measurePanel.intCommentSelectedIndexBeShowInf;
            
            // Chooses the text saved with the comment: if the temp copy belongs to another comment
            // or differs from the box, the stored text is used; otherwise an edit in the box is
            // kept. Example: temp ID 3 with text "a", selected ID 3, box "a", stored "b" gives
            // "a".
            if (Argument.gCommentTemp.CommentID != Argument.gComment.CommentID
                || Argument.gCommentTemp.Inf != commentBox.strInf)
            {
                Argument.gCommentTemp.Inf = Argument.gComment.Inf;
            }
            else if (commentBox.strInf != Argument.gComment.Inf)
            {
                Argument.gCommentTemp.Inf = commentBox.strInf;
            }
            else
            {
                Argument.gCommentTemp.Inf = Argument.gComment.Inf;
            }

            Argument.gCommentTemp.CommentID = Argument.gComment.CommentID;
            Argument.gCommentTemp.DayStart = Argument.gComment.DayStart;
            Argument.gCommentTemp.DayEnd = Argument.gComment.DayEnd;
            Argument.gCommentTemp.Degree = Argument.gComment.Degree;

            //change the comment into databse
            CommentManager.SaveDatabase(enumSaveStyle.Update);
            // The list is read again after saving so the index found by ID matches the database
            // order; an ID that is not found falls back to the last comment.
            CommentManager.ReSetCommentManager();
            commentBox.intCommentSections = CommentManager.arryComments.Count;

            if (CommentManager.arryComments.Count > 0)
            {
                int intMarryCommentsIndex = CheckMarryCommentsIndex(commentBox.intCommentID);

                SetCommentBoxInf(intMarryCommentsIndex);
                commentBox.intCommentSelectedIndexBeShowInf = intMarryCommentsIndex;
                measurePanel.intCommentSelectedIndexBeShowInf = intMarryCommentsIndex;
            }
            else
            {
                commentBox.SetNoCommentInfState();
            }
        }



        /// <summary>
        /// Only the comment ID is needed for the delete, so the other fields of gCommentTemp are
        /// left as they are.
        /// </summary>
        private void commentBox_geventDeleteComment(object sender, EventArgs e)
        {
            //Database operetion

            Argument.gCommentTemp.CommentID = commentBox.intCommentID;

            CommentManager.SaveDatabase(enumSaveStyle.Delete);

            measurePanel.ReSetCommentBar();

            // SetCommentBoxInf reloads the list before reading it, so after a delete the box and
            // chart land on the first comment of the fresh list.
            commentBox.intCommentSections = CommentManager.arryComments.Count;

            if (CommentManager.arryComments.Count > 0)
            {
                int intMarryCommentsIndex = 0;

                SetCommentBoxInf(intMarryCommentsIndex);

                commentBox.intCommentSelectedIndexBeShowInf = intMarryCommentsIndex;
                measurePanel.intCommentSelectedIndexBeShowInf = intMarryCommentsIndex;
            }
            else
            {
                commentBox.SetNoCommentInfState();
            }
            // A new ID is reserved so the next comment created on the chart can be found.
            mintNewCommentID = CommentManager.NewCommentID();
        }

        /// <summary>
        /// Raised by the chart once a comment has been created; the reloaded list is searched for
        /// the reserved ID, and if it is missing the last comment is shown instead.
        /// </summary>
        private void measurePanel_geventNewComment(object sender, EventArgs e)
        {
            CommentManager.ReSetCommentManager();

            commentBox.intCommentSections = CommentManager.arryComments.Count;

            if (CommentManager.arryComments.Count > 0)
            {
                int intMarryCommentsIndex = CheckMarryCommentsIndex(mintNewCommentID);
                SetCommentBoxInf(intMarryCommentsIndex);

                commentBox.intCommentSelectedIndexBeShowInf = intMarryCommentsIndex;
                measurePanel.intCommentSelectedIndexBeShowInf = intMarryCommentsIndex;
            }
            else
            {
                commentBox.SetNoCommentInfState();
            }

            // Reserved again so a second new comment is not matched against the ID that was just
            // used.
            mintNewCommentID = CommentManager.NewCommentID();
        }

        /// <summary>
        /// Every field of the box is copied, so the saved record matches exactly what the box
        /// shows, including unsaved text.
        /// </summary>
        private void commentBox_geventUpdateCommentInf(object sender, EventArgs e)
        {
            Argument.gCommentTemp.CommentID = commentBox.intCommentID;
            Argument.gCommentTemp.Inf = commentBox.strInf;
            Argument.gCommentTemp.Degree = commentBox.intCommentDegree;
            Argument.gCommentTemp.DayStart = commentBox.dtDayStart;
            Argument.gCommentTemp.DayEnd = commentBox.dtDayEnd;

            //change the comment into databse
            CommentManager.SaveDatabase(enumSaveStyle.Update);
            // The comment bar saves the list's copy when a comment is dragged, so the list is read
            // again with the new text.
            CommentManager.ReSetCommentManager();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get or set false:Show comment inf;true:Show ranking
        /// </summary>
        public Boolean bolShowRankingInf
        {
            // True shows the ranking box and hides the comment box; false does the reverse and
            // refreshes the comment box first.
            get { return mbolShowRankingInf; }
            set
            {
                // In design mode even the stored value is left unchanged.
                if (Argument.gbolDesignMode == true)
                    return;

                mbolShowRankingInf = value;
                if (mbolShowRankingInf == true)
                {
                    measureBox.Visible = true;
                    commentBox.Visible = false;
                }
                else
                {
                    if (CommentManager.arryComments.Count > 0)
                    {
                        // Uses the chart's selected comment, or the last one when the chart has
                        // none (-1); with four comments and no selection the index is 3.
                        int intMarryCommentsIndex = measurePanel.intCommentSelectedIndexBeShowInf;
                        if (intMarryCommentsIndex == -1)
                        {
                            intMarryCommentsIndex = CommentManager.arryComments.Count - 1;
                        }
                        commentBox.intCommentSelectedIndexBeShowInf = intMarryCommentsIndex;
                        SetCommentBoxInf(intMarryCommentsIndex);
                    }
                    else
                    {
                        commentBox.SetNoCommentInfState();
                    }

                    measureBox.Visible = false;
                    commentBox.Visible = true;

                }


            }
        }

        /// <summary>
        /// Get or set variate pillar
        /// </summary>
        public Boolean bolVariatePillar
        {
            // Passes straight through to the chart, with no copy kept here.
            get { return measurePanel.bolVariatePillar; }
            set { measurePanel.bolVariatePillar = value; }
        }

        /// <summary>
        /// Get or set trffic light
        /// </summary>
        public Boolean bolTrafficLight
        {
            get { return measurePanel.bolTrafficLight; }
            set { measurePanel.bolTrafficLight = value; }
        }

        /// <summary>
        /// Which inf be shown,true FEV1;false PEF
        /// </summary>
        public Boolean bolFEV1State
        {
            get
            {
                // Any style other than Forced, not only Pef, reads as false.
                if (measurePanel.MeasureStyle == enumMeasureStyle.Forced)
                {
                    return true;
                }

                return false;
            }

        }

        /// <summary>
        /// Refreshes the whole page for the patient in Argument.gPatient: comment box, chart,
        /// ranking text, name and ID labels, and best value.
        /// </summary>
        public void ChangePatientChartInf()
        {

            if (CommentManager.arryComments.Count > 0)
            {

                // Same choice as in bolShowRankingInf: the chart's selection, or the last comment
                // when it is -1.
                int intMarryCommentsIndex = measurePanel.intCommentSelectedIndexBeShowInf;
                if (intMarryCommentsIndex == -1)
                {
                    intMarryCommentsIndex = CommentManager.arryComments.Count - 1;
                }
                commentBox.intCommentSelectedIndexBeShowInf = intMarryCommentsIndex;
                SetCommentBoxInf(intMarryCommentsIndex);

            }
            else
            {
                commentBox.SetNoCommentInfState();
            }

            measurePanel.ChangePatientChartInf();
            ReSetMeasureBox();

            lblPatientName.Text = Argument.gPatient.GivenName + " " + Argument.gPatient.FamilyName;
            lblPatientNo.Text = Argument.gPatient.SelectedID;

            SetLblBestValue();
        }

        /// <summary>
        /// Reformats only the start and end strings from Argument.gComment with the current date
        /// format; the other box fields are left as they are, and nothing happens when the list is
        /// empty.
        /// </summary>
        public void ReSetCommentBox()
        {
            if (CommentManager.arryComments.Count > 0)
            {
                commentBox.strValueStart = BirdDateTime.DateTimeFormat(Argument.gComment.DayStart, Argument.gSettingsSetting.DateFormat);
                commentBox.strValueEnd = BirdDateTime.DateTimeFormat(Argument.gComment.DayEnd, Argument.gSettingsSetting.DateFormat);
            }

        }

        /// <summary>
        /// Get ranking form Dataoeration,and make a string
        /// </summary>
        public void ReSetMeasureBox()
        {
            // Cleared first, so any early return below leaves the box with empty strings.
            measureBox.strValueStart = "";
            measureBox.strValueEnd = "";
            measureBox.strString = "";

            String[] strRanks = MeasureManager.ExportMeasureRank();

            //If the dataset is null,then write no values
            String strRankstemp = "";
            // A null result shows the localized no-value text and skips the date range entirely.
            if (strRanks == null)
            {
                strRankstemp = Component.Common.globalDefinition.DataPanel_No_Value;
            }
            else
            {
                for (int i = 0; i < strRanks.Length; i++)
                {
                    // Each rank line ends with a newline, so ["1. 400", "2. 380"] becomes "1.
                    // 400\n2. 380\n".
                    strRankstemp = strRankstemp + strRanks[i] + "\n";
                }

                DateTime dtimestart;
                DateTime dtimeend;

                // With no measures the method returns here, so strString stays empty and the chart
                // is not refreshed.
                if (MeasureManager.arryMeasures.Count == 0) return;
                // The first and last list entries supply the start and end dates;
                // Argument.gMeasure is left pointing at the last entry.
                Argument.gMeasure = (MeasureInf)MeasureManager.arryMeasures[0];
                dtimestart = Argument.gMeasure.DayMeasure;

                Argument.gMeasure = (MeasureInf)MeasureManager.arryMeasures[MeasureManager.arryMeasures.Count - 1];
                dtimeend = Argument.gMeasure.DayMeasure;

                // Clips the shown range to the rank setting: measures from day 10 to day 90 with a
                // rank range of day 30 to day 200 show day 30 to day 90.
                if (dtimestart > Argument.gRankSetting.StartDate)
                {
                    measureBox.strValueStart = BirdDateTime.DateTimeFormat(dtimestart, Argument.gSettingsSetting.DateFormat);
                }
                else
                {
                    measureBox.strValueStart = BirdDateTime.DateTimeFormat(Argument.gRankSetting.StartDate, Argument.gSettingsSetting.DateFormat);
                }

                if (dtimeend < Argument.gRankSetting.EndDate)
                {
                    measureBox.strValueEnd = BirdDateTime.DateTimeFormat(dtimeend, Argument.gSettingsSetting.DateFormat);
                }
                else
                {
                    measureBox.strValueEnd = BirdDateTime.DateTimeFormat(Argument.gRankSetting.EndDate, Argument.gSettingsSetting.DateFormat);
                }

                // "Both" keeps both clipped dates, "All" shows the measure dates at both ends,
                // "Start" clips only the start and "End" clips only the end; any other value keeps
                // both clipped.
                switch (Argument.gRankSetting.RankType)
                {
                    case "Both":
                        break;
                    case "All":
                        measureBox.strValueStart = BirdDateTime.DateTimeFormat(dtimestart, Argument.gSettingsSetting.DateFormat);
                        measureBox.strValueEnd = BirdDateTime.DateTimeFormat(dtimeend, Argument.gSettingsSetting.DateFormat);
                        break;
                    case "Start":
                        measureBox.strValueEnd = BirdDateTime.DateTimeFormat(dtimeend, Argument.gSettingsSetting.DateFormat);
                        break;
                    case "End":
                        measureBox.strValueStart = BirdDateTime.DateTimeFormat(dtimestart, Argument.gSettingsSetting.DateFormat);
                        break;
                }



            }
            measureBox.strString = strRankstemp;
            measurePanel.Refresh();
        }

        /// <summary>
        /// Argument.SetBestValue runs first so the caption and number describe the same best value
        /// type.
        /// </summary>
        public void SetLblBestValue()
        {
            Argument.SetBestValue();
            if (Argument.gPatient.BestValueType == enumBestValueType.Target)
            {
                lblBest.Text = Component.Common.globalDefinition.DataPanel_Best_target;
            }
            else
            {
                lblBest.Text = Component.Common.globalDefinition.DataPanel_Best_measured;
            }
            lblBestValue.Text = Argument.gPatient.BestValue.ToString();
        }

        /// <summary>
        /// Switch the chart between PEF and FEV1
        /// </summary>
        public void ChangeMeasureStyle()
        {
            // Flips from the chart's own style, not from the global, and sets both so they stay in
            // agreement; any non-Pef style switches to Pef.
            if (measurePanel.MeasureStyle != enumMeasureStyle.Pef)
            {
                Argument.gMeasureStyle.Inf = enumMeasureStyle.Pef;
                measurePanel.MeasureStyle = enumMeasureStyle.Pef;
            }
            else
            {
                Argument.gMeasureStyle.Inf = enumMeasureStyle.Forced;
                measurePanel.MeasureStyle = enumMeasureStyle.Forced;
            }

            // The selected tab gets the light background, dark text and bold font, and the other
            // tab gets the reverse; listeners are notified only after the chart has switched.
            if (measurePanel.MeasureStyle == enumMeasureStyle.Pef)
            {
                pnlPef.colorBackGround = System.Drawing.Color.FromArgb(156, 178, 214);
                pnlFev1.colorBackGround = System.Drawing.Color.FromArgb(8, 97, 173);
                pnlPef.ForeColor = System.Drawing.Color.FromArgb(8, 97, 173);
                pnlFev1.ForeColor = System.Drawing.Color.FromArgb(156, 178, 214);
                pnlPef.Font = Argument.Arial9B;
                pnlFev1.Font = Argument.Arial9N;
                measurePanel.MeasureStyle = enumMeasureStyle.Pef;
                if (geventChangePefFev != null)
                {
                    geventChangePefFev(this, EventArgs.Empty);
                }
            }
            else
            {
                pnlPef.colorBackGround = System.Drawing.Color.FromArgb(8, 97, 173);
                pnlFev1.colorBackGround = System.Drawing.Color.FromArgb(156, 178, 214);
                pnlPef.ForeColor = System.Drawing.Color.FromArgb(156, 178, 214);
                pnlFev1.ForeColor = System.Drawing.Color.FromArgb(8, 97, 173);
                pnlPef.Font = Argument.Arial9N;
                pnlFev1.Font = Argument.Arial9B;
                measurePanel.MeasureStyle = enumMeasureStyle.Forced;
                if (geventChangePefFev != null)
                {
                    geventChangePefFev(this, EventArgs.Empty);
                }
            }

            // The ranking text and dates are rebuilt after every switch.
            ReSetMeasureBox();
        }


        #endregion

        #region Methods

        /// <summary>
        /// Control location
        /// </summary>
        private void ControlsLocation()
        {
            // The comment box and ranking box share the same left column and overlap;
            // bolShowRankingInf keeps only one of them visible.
            commentBox.Left = 0;

            measureBox.Left = 0;

            pnlPatient.Left =0;
            lblPatientName.Left = 5;
            lblPatientNo.Left = 5;
           
            pnlPatient.Width = 175;
            lblPatientName.Width = pnlPatient.Width - 10;
            lblPatientNo.Width = pnlPatient.Width - 10;

            // With the comment box 196 pixels wide this puts the chart at 196 + 40 = 236.
            measurePanel.Left = commentBox.Right + mintGapB;


            lblBest.Left = pnlBest.Left + 5;

            lblBestValue.Left = lblBest.Left + 165;

            // The PEF tab sits at 77% of the width, 575 for a width of 747; FEV1 starts one border
            // width before PEF's right edge, at 575 + 42 - 2 = 615, so their borders overlap.
            pnlPef.Left = (int)(0.77 * this.Width);
            pnlFev1.Left = pnlPef.Right - pnlPef.intBorderSize;

            // The chart stretches to the right edge of the page.
            measurePanel.Width = this.Width - measurePanel.Left;

            pnlPatient.Top = 0;

            lblPatientName.Top = 0;
            lblPatientNo.Top = lblPatientName.Bottom;

            pnlBest.Top = 0;

            lblBest.Top = 0;
            lblBestValue.Top = 4;


            pnlPef.Top = 0;
            pnlFev1.Top = 0;

            // With pnlBest 30 pixels high the chart starts at 50, and the two boxes are aligned to
            // that top and given the same height.
            measurePanel.Top = pnlBest.Bottom + 20;
            commentBox.Top = measurePanel.Top;
            measureBox.Top = measurePanel.Top;

            measurePanel.Height = this.Height - measurePanel.Top;
            commentBox.Height = measurePanel.Height;

            measureBox.Height = measurePanel.Height;

        }

        /// <summary>
        /// According to the store inf,modify the comment box inf
        /// </summary>
        /// <param name="intMarryCommentsIndex"></param>
        private void SetCommentBoxInf(int intMarryCommentsIndex)
        {
            // A negative index leaves the box unchanged; the list is reloaded before it is read,
            // so callers need not reload it themselves.
            if (intMarryCommentsIndex < 0)
            {
                return;
            }
            CommentManager.ReSetCommentManager();
            commentBox.intCommentSections = CommentManager.arryComments.Count;

            // An index past the end is clamped to the last comment, so index 5 with three comments
            // becomes 2; an empty list gives -1 and returns without changes.
            if (CommentManager.arryComments.Count <= intMarryCommentsIndex)
            {
                intMarryCommentsIndex = CommentManager.arryComments.Count - 1;
            }
            if (intMarryCommentsIndex < 0)
            {
                return;
            }
            Argument.gComment = (CommentInf)CommentManager.arryComments[intMarryCommentsIndex];
            commentBox.intCommentID = Argument.gComment.CommentID;
            commentBox.intCommentDegree = Argument.gComment.Degree;
            commentBox.dtDayStart = Argument.gComment.DayStart;
            commentBox.dtDayEnd = Argument.gComment.DayEnd;
            commentBox.strValueStart = BirdDateTime.DateTimeFormat(Argument.gComment.DayStart, Argument.gSettingsSetting.DateFormat);
            commentBox.strValueEnd = BirdDateTime.DateTimeFormat(Argument.gComment.DayEnd, Argument.gSettingsSetting.DateFormat);
            commentBox.strInf = Argument.gComment.Inf;
            // The print comment and the current comment are set to the same object.
            Argument.gCommentPrint = Argument.gComment;
        }

        /// <summary>
        /// Scans the whole list and keeps the last match; when no comment has the ID it returns
        /// Count - 1, which is -1 for an empty list. It leaves Argument.gComment on the last list
        /// entry rather than on the match, so callers follow it with SetCommentBoxInf, which sets
        /// gComment again.
        /// </summary>
        private int CheckMarryCommentsIndex(int intCommentID)
        {
            int intMarryCommentsIndex = CommentManager.arryComments.Count - 1;

            for (int i = 0; i < CommentManager.arryComments.Count; i++)
            {
                Argument.gComment = (CommentInf)CommentManager.arryComments[i];

                if (Argument.gComment.CommentID == intCommentID)
                {
                    intMarryCommentsIndex = i;
                }
            }
            return intMarryCommentsIndex;
        }

        #endregion
    }

}
