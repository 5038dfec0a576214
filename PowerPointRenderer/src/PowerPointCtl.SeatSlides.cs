/*
 * Builds and refreshes PowerPoint slides that show voting and scoring results: stacked bar and XY
 * or bubble charts filled through a chart data sheet, list and team score text boxes, and seat
 * maps whose seats are colored by right or wrong votes. Create methods insert a slide with
 * insertSlide or use the current slide, add shapes with fixed names, and store counts in slide
 * tags such as SCORENUM, SEATNUM and the seat-table properties. Update, show and reset methods
 * later look up the same shape names and read those tags back, so names must match between create
 * and update. The passNumber field drives a three-call sequence for team scores, and seatFirstShow
 * decides whether gold marks are drawn. A shape that cannot be found is mostly caught and ignored
 * or traced.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using JaldaDex;
using PowerPointMgrInterface;
using System.Drawing;


namespace PowerPointRenderer {
    public partial class PowerPointCtl {

        # region 積み上げ棒グラフによる投票結果の更新
        /// <summary>
        /// スライド上の積み上げ棒グラフを更新する。
        /// </summary>
        /// <param name="selectedSlide"></param>
        /// <param name="keypads"></param>
        /// <param name="scores"></param>
        /// <returns></returns>
        private bool updateScoringMSPrioStackedBarGraph(
                PowerPointSlide selectedSlide, string[] keypads, double[,] scores) {
            // 積み上げ棒グラフを表示するスライドを選択
            PowerPointShape chart = selectedSlide.Shapes["MSStackedBarGraph"];

            // Clears the whole sheet and then writes a grid: row 1 holds the keypad labels from
            // column 2, column 1 holds "Prio" labels from row 2, and cell (i+2, j+2) holds
            // scores[i, j]. For example, 2 keypads and 3 score rows fill rows 1–4 and columns 1–3.
            // scores needs at least keypads.Length columns.
            ChartDataSheet chartDataSheet = chart.getDataSheet();
            // 積み上げ棒グラフを更新する
            chartDataSheet.Clear();
            for (int j = 0; j < keypads.Length; j++) {
                // Each keypad label is also stored as a slide tag, named Answer1, Answer2 and so
                // on.
                selectedSlide.Tags.Add("Answer" + (j + 1), keypads[j]);
                chartDataSheet.Cells[1, j + 2] = keypads[j];
                for ( int i=0; i<scores.GetLength(0); i++) {
                    // The row labels are written again for every keypad column, and each pass
                    // writes the same values.
                    chartDataSheet.Cells[i + 2, 1] = "Prio" + (i + 1);
                    chartDataSheet.Cells[i + 2, j + 2] = scores[i, j];
                } // for
            } // for
            // The chart is refreshed once, after every cell has been written.
            chart.UpdateChart();
            return true;
        }
        # endregion

        # region MSスコアリングXYグラフ作成
        /// <summary>
        /// スライド上のMSスコアリングXYグラフを作成する。
        /// </summary>
        /// <param name="scoreNumber"></param>
        /// <param name="quest"></param>
        /// <param name="template"></param>
        /// <returns></returns>
        private bool createMSXYGraph(int scoreNumber, string quest, string template) {
            // Passes null labels, so the rows are labeled "1- Item", "2- Item" and so on.
            return this.createMSXYGraph(scoreNumber, quest, template, null);
        }
        private bool createMSXYGraph(int scoreNumber, string quest, string template,
                        string[] labels ) {
            // insertSlide returns null on failure, which this method reports as false.
            PowerPointSlide graphSlide = insertSlide(template);
            if (graphSlide == null) return false;

            if(quest != null) addQuestion(graphSlide, quest);

            PowerPointShape chart = null;

            // The chart is placed at a fixed position and size. The name "MSXYGraph" is what
            // updateScoringMSXYGraph and updateScoringMSRatingXYGraph use to find it.
            chart = graphSlide.Shapes.AddChart(100, 100, 500, 300);
            chart.Name = "MSXYGraph";

            chart.SetChartType(ShapeChartType.xlXYScatter);
            chart.SetLegendPosition(ShapeLegendPosition.xlLegendPositionBottom);

            //Excelシートデータ構築
            ChartDataSheet chartDataSheet = chart.getDataSheet();
            chartDataSheet.Clear();
            // Fills a placeholder diagonal. Row i+2 gets a label, the cell on the diagonal gets
            // i+1, and every other cell gets an empty string. With scoreNumber 3, cells (2,2),
            // (3,3) and (4,4) hold 1, 2 and 3, and row 1 stays empty. When labels are given, they
            // need at least scoreNumber entries.
            for (int i = 0; i < scoreNumber; i++) {
                if (labels == null) {
                    chartDataSheet.Cells[i + 2, 1] = (i + 1) + "- Item";
                } else {
                    chartDataSheet.Cells[i + 2, 1] = labels[i];
                }
                for (int j = 0; j < scoreNumber; j++) {
                    if (i == j) {
                        chartDataSheet.Cells[i + 2, j + 2] = (i + 1);
                    } else {
                        chartDataSheet.Cells[i + 2, j + 2] = "";
                    }

                }

            }
            chart.UpdateChart();

            return true;
        }
        private bool updateScoringMSXYGraph(PowerPointSlide selectedSlide,
                            string[] keypads, double[,] scores) {
            // The chart becomes a bubble chart only when scores has exactly 3 rows; otherwise it
            // keeps the scatter type set at creation.
            PowerPointShape chart = selectedSlide.Shapes["MSXYGraph"];
            // チャートタイプを正確にする
            if (scores.GetLength(0) == 3) {
                // 3行ならバブルチャートにする
                chart.SetChartType(ShapeChartType.xlBubble);
            }
            ChartDataSheet chartDataSheet = chart.getDataSheet();
            chartDataSheet.Clear();
            // Exact zeros are replaced by 0.1 in place. Arrays are reference types, so the
            // caller's scores array changes too.
            if (noZeroFlag) {
                // 値が0になっているかどうかをチェックする。
                for (int i = 0; i < scores.GetLength(0); i++) {
                    for (int j = 0; j < scores.GetLength(1); j++) {
                        if (scores[i, j] == 0) {
                            scores[i, j] = 0.1;
                        }
                    }
                }
            }
            // In 3-row mode each keypad takes two rows of column 1, at rows 2, 4, 6 and so on.
            // Otherwise each keypad takes one row from row 2.
            for (int j = 0; j < keypads.Length; j++) {
                if (scores.GetLength(0) == 3) {
                    chartDataSheet.Cells[(j * 2) + 2, 1] = keypads[j];
                } else {
                    chartDataSheet.Cells[j + 2, 1] = keypads[j];
                }
            }
            // Row 0 of scores goes to header row 1 across the columns. In 3-row mode, rows 1 and 2
            // of keypad j go to two stacked cells in column j+2; for j=1 these are rows 4 and 5 of
            // column 3. Otherwise every later row writes to the diagonal cell (j+2, j+2), so the
            // value of the last row is the one left there.
            for (int i = 0; i < scores.GetLength(0); i++) {
                for (int j = 0; j < scores.GetLength(1); j++) {
                    if (i == 0) {
                        chartDataSheet.Cells[1, j + 2] = scores[i, j];
                    } else {
                        if (scores.GetLength(0) == 3) {
                            chartDataSheet.Cells[(j * 2) + 2 + (i - 1), j + 2] = scores[i, j];
                        } else {
                            chartDataSheet.Cells[j + 2, j + 2] = scores[i, j];
                        }
                    }
                }
            }
            chart.UpdateChart();

            return true;
        }

        /// <summary>
        /// Uses no chart type switch and no zero replacement. Keypad labels go down column 1 from
        /// row 2, scores are written as a straight grid from cell (2,2), and row 1 is left empty.
        /// </summary>
        private bool updateScoringMSRatingXYGraph(PowerPointSlide selectedSlide,
                            string[] keypads, double[,] scores) {
            PowerPointShape chart = selectedSlide.Shapes["MSXYGraph"];
            ChartDataSheet chartDataSheet = chart.getDataSheet();
            chartDataSheet.Clear();
            for (int j = 0; j < keypads.Length; j++) {
                chartDataSheet.Cells[j + 2, 1] = keypads[j];
            }
            for (int i = 0; i < scores.GetLength(0); i++) {
                for (int j = 0; j < scores.GetLength(1); j++) {
                    chartDataSheet.Cells[i + 2, j + 2] = scores[i, j];
                }
            }
            chart.UpdateChart();

            return true;
        }
        #endregion

        #region リスト更新処理 : 正答記号が付加されたスコア入力 SlideHit
        /// <summary>
        /// スライド上にリスト処理を作成する。
        /// </summary>
        /// <param name="quest"></param>
        /// <param name="list"></param>
        /// <param name="template"></param>
        /// <returns></returns>
        private bool createListProcessingSlideHit(string quest, string[] list, string template) {
            // The item count is stored in the SCORENUM tag, which resetScores reads back to know
            // how many rows to reset.
            PowerPointSlide scoreSlide = insertSlide(template);
            if (scoreSlide == null) return false;

            scoreSlide.Tags.Add("SCORENUM", Convert.ToString(list.Length));
            // タイトル
            PowerPointShape shape = scoreSlide.Shapes.AddTextboxTextOrientationHorizontal(100, 60, 600, 45);
            shape.setText(quest, 36, true);
            // Row height is 380 divided by the item count, using integer division. With 4 items
            // each row is 95 high, and the rows start at y=150, 245, 340 and 435. An empty list
            // makes this divide by zero and throw.
            int inc = 380 / list.Length;
            for (int i = 0; i < list.Length; i++) {
                // 項目
                shape = scoreSlide.Shapes.AddTextboxTextOrientationHorizontal(100, 150 + (inc * i), 200, inc);
                shape.setText(list[i], 24, true);
                // The names ElementN and ScoreN are the names that resetScores looks up.
                shape.Name = "Element" + (i + 1);
                shape.setTextAlignLeft();
                // スコア
                shape = scoreSlide.Shapes.AddTextboxTextOrientationHorizontal(400, 150 + (inc * i), 200, inc);
                shape.setText("Score " + (i + 1), 24, true);
                shape.Name = "Score" + (i + 1);
                shape.setTextAlignLeft();
            }

            return true;
        }
        /// <summary>
        /// ListProcessing用のスコア情報を更新する。
        /// </summary>
        /// <param name="selectedSlide"></param>
        /// <returns></returns>
        private bool resetScores(PowerPointSlide selectedSlide) {
            // Reads the row count from the SCORENUM tag; a negative count returns false. Each
            // shape lookup has its own try, so one missing shape is traced and the rest still
            // reset. Slides built by createListProcessingSlideHit have no VoteN shape, so for
            // those that step is only traced.
            int scoreNum = Convert.ToInt32(selectedSlide.Tags["SCORENUM"]);
            if (scoreNum < 0) {
                return false;
            }
            for (int i = 0; i < scoreNum; i++) {
                PowerPointShape shape = null;
                try {
                    shape = selectedSlide.Shapes["Element" + (i + 1)];
                    shape.setText("Element " + (i + 1), -1, true);
                } catch (Exception uee) {
                    Trace.WriteLine(">> PPTCS11" + uee.Message);
                }
                try {
                    shape = selectedSlide.Shapes["Vote" + (i + 1)];
                    shape.setText("Vote " + (i + 1), -1, true);
                    // A transparency of 1.0 hides the fill of the vote box again.
                    shape.FillTransparency = 1.0f;
                } catch (Exception uee) {
                    Trace.WriteLine(">> PPTCS12" + uee.Message);
                }
                try {
                    shape = selectedSlide.Shapes["Score" + (i + 1)];
                    // Slides of the two time types get the placeholder "MM SS mmm N" instead of
                    // "Score N".
                    if (selectedSlide.Tags[SLIDETYPETAG].Equals("ScoreHitTime") ||
                        selectedSlide.Tags[SLIDETYPETAG].Equals("ScoreVoteHitTime")) {
                        shape.setText("MM SS mmm " + (i + 1), -1, true);
                    } else {
                        shape.setText("Score " + (i + 1), -1, true);
                    }
                } catch (Exception uee) {
                    Trace.WriteLine(">> PPTCS13" + uee.Message);
                }
            }

            // The SCTimeN time-history boxes are reset only on slides whose type tag is
            // ScoreVoteScoreHitTime.
            if (selectedSlide.Tags[SLIDETYPETAG].Equals("ScoreVoteScoreHitTime")) {
                // 時間履歴の表示をリセット
                for (int i = 0; i < scoreNum; i++) {
                    PowerPointShape shape = null;
                    try {
                        shape = selectedSlide.Shapes["SCTime" + (i + 1)];
                        shape.setText("MM SS mmm " + (i + 1), -1, true);
                    } catch (Exception uee) {
                        Trace.WriteLine(">> PPTCS14" + uee.Message);
                    }
                }
            }
            return true;
        }
        #endregion

        #region スコア分析用のスライド

        /// <summary>
        /// スコア分析用のスライドを作成する。
        /// </summary>
        /// <param name="scoreNumber"></param>
        /// <returns></returns>
        private bool createScoringSlideScoreAnalyse(int scoreNumber) {
            // insertSlide is called with null, so no template is passed. The slide gets four rows
            // of team columns at y=80, 170, 270 and 370, with column i at x=300+100*i. Five teams
            // therefore reach x=700 plus the 80-point box width.
            PowerPointSlide scoreSlide = insertSlide(null);
            if (scoreSlide == null) return false;

            scoreSlide.Tags.Add("SCORENUM", Convert.ToString(scoreNumber));

            // タイトル
            PowerPointShape shape = scoreSlide.Shapes.AddTextboxTextOrientationHorizontal(60, 20, 600, 100);
            shape.setText("Team Update", 36, true);
            shape.setTextAlignCenter();
            // The names Team, prevScore, lastQuestionSC and sumSC are the names
            // updateScoringSlideAnalyse and resetSlideScoreAnalyse look up.
            shape.Name = "Title";
            // スコア
            for (int i = 0; i < scoreNumber; i++) {
                shape = scoreSlide.Shapes.AddTextboxTextOrientationHorizontal(300
                                              + (100 * i), 80, 80, 25);
                shape.setText("Team " + (i + 1), 20, true);
                shape.setTextAlignCenter();
                shape.Name = "Team" + (i + 1);
            }
            for (int i = 0; i < scoreNumber; i++) {
                shape = scoreSlide.Shapes.AddTextboxTextOrientationHorizontal(300
                                              + (100 * i), 170, 80, 25);
                shape.setText("PrevSC" + (i + 1), 20, true);
                shape.setTextAlignCenter();
                shape.Name = "prevScore" + (i + 1);
            }
            for (int i = 0; i < scoreNumber; i++) {
                shape = scoreSlide.Shapes.AddTextboxTextOrientationHorizontal(300
                                              + (100 * i), 270, 80, 25);
                shape.setText("lastSC" + (i + 1), 20, true);
                shape.setTextAlignCenter();
                shape.Name = "lastQuestionSC" + (i + 1);
            }
            for (int i = 0; i < scoreNumber; i++) {
                shape = scoreSlide.Shapes.AddTextboxTextOrientationHorizontal(300
                                              + (100 * i), 370, 80, 25);
                shape.setText("SumSC" + (i + 1), 20, true);
                shape.setTextAlignCenter();
                shape.Name = "sumSC" + (i + 1);
            }
            // 見出し
            shape = scoreSlide.Shapes.AddTextboxTextOrientationHorizontal(30, 170, 280, 25);
            shape.setText("Previous Points:", 20, true);
            shape.setTextAlignLeft();
            shape.Name = "Previous Point";
            shape = scoreSlide.Shapes.AddTextboxTextOrientationHorizontal(30, 270, 280, 25);
            shape.setText("Point gathered in last Question:", 20, true);
            shape.setTextAlignLeft();
            shape.Name = "New Points";
            shape = scoreSlide.Shapes.AddTextboxTextOrientationHorizontal(30, 370, 280, 25);
            shape.setText("TotalScore:", 20, true);
            shape.setTextAlignLeft();
            shape.Name = "Total Points";

            return true;
        }

        private bool updateScoringSlideAnalyse(PowerPointSlide selectedSlide,
                        string[] keypads, double[] scores, string[] votes, bool[] rights, int right) {
            // Works as a three-call sequence driven by passNumber. A call with non-null keypads
            // writes the team names and previous scores and sets passNumber to 2. The next call
            // with null keypads writes the last-question scores and sets it to 3. Each later null
            // call writes the totals. A null call while passNumber is neither 2 nor 3 changes
            // nothing.
            int scoreNum = Convert.ToInt32(selectedSlide.Tags["SCORENUM"]);
            if (scoreNum < 0) {
                return false;
            }
            // スコアの定義
            if (keypads != null) {
                // 前回スコアの定義
                passNumber = 2;

                for (int i = 0; i < scoreNum; i++) {
                    PowerPointShape shape = null;
                    try {
                        shape = selectedSlide.Shapes["Team" + (i + 1)];
                        // keypads and scores need at least scoreNum entries. An index past the end
                        // is caught with the other failures for that team.
                        shape.setText(keypads[i], -1, true);
                        shape = selectedSlide.Shapes["prevScore" + (i + 1)];
                        shape.setText(Convert.ToString(scores[i]), -1, true);
                    } catch (Exception uee) {
                        Trace.WriteLine(">> PPTCS15" + uee.Message);
                    }
                }
            } else if (passNumber == 2) {
                // 今回スコアの定義
                passNumber = 3;

                for (int i = 0; i < scoreNum; i++) {
                    PowerPointShape shape = null;
                    try {
                        shape = selectedSlide.Shapes["lastQuestionSC" + (i + 1)];
                        // A score of exactly 1 is shown as "-" rather than as the number.
                        if (scores[i] == 1) {
                            shape.setText("-", -1, true);
                        } else {
                            shape.setText(Convert.ToString(scores[i]), -1, true);
                        }
                    } catch (Exception uee) {
                        Trace.WriteLine(">> PPTCS16" + uee.Message);
                    }
                }
            } else if (passNumber == 3) {
                // トータルスコア
                for (int i = 0; i < scoreNum; i++) {
                    PowerPointShape shape = null;
                    try {
                        // A failure is caught and traced per team.
                        shape = selectedSlide.Shapes["sumSC" + (i + 1)];
                        shape.setText(Convert.ToString(scores[i]), -1, true);
                    } catch (Exception uee) {
                        Trace.WriteLine(">> PPTCS17" + uee.Message);
                    }
                }
            }
            return true;
        }

        private bool resetSlideScoreAnalyse(PowerPointSlide selectedSlide) {
            // Restores only the Team and sumSC placeholders. prevScore and lastQuestionSC keep
            // their text, and passNumber is left as it is. Both lookups share one try, so a
            // missing Team shape also skips that team's sumSC.
            int scoreNum = Convert.ToInt32(selectedSlide.Tags["SCORENUM"]);
            if (scoreNum < 0) {
                return false;
            }
            for (int i = 0; i < scoreNum; i++) {
                PowerPointShape shape = null;
                try {
                    shape = selectedSlide.Shapes["Team" + (i + 1)];
                    shape.setText("Team" + (i + 1), -1, true);
                    shape = selectedSlide.Shapes["sumSC" + (i + 1)];
                    shape.setText("SumSC" + (i + 1), -1, true);
                } catch (Exception uee) {
                    Trace.WriteLine(">> PPTCS18" + uee.Message);
                }
            }
            return true;
        }

        #endregion

        #region 座席表画面作成処理

        private bool createSeatSlide(string code, string quest, string[] answers,
                            string template) {
            // "Seat1" builds the seat map on a newly inserted slide, and "Seat1Part2" adds the
            // question and choices to the slide pptMgr reports as current. Any other code returns
            // false.
            bool result = false;
            switch (code) {
                case "Seat1":
                    // 座席表を作成していく画面
                    PowerPointSlide seatSlide = insertSlide(template);
                    if (seatSlide == null) return false;
                    result = createSeatSlide(seatSlide, quest, answers);
                    break;
                case "Seat1Part2":
                    // 現在のスライドに問題文と選択肢を追加する座席表
                    PowerPointSlide selectShowSlide = this.pptMgr.GetCurrentSlide();
                    if (selectShowSlide == null) return false;
                    result = createSeatPart2Slide(selectShowSlide, quest, answers);
                    break;

            }
            return result;
        }

        private bool createSeatSlide(PowerPointSlide selectedSlide, string quest, string[] keypads) {
            // スライドの座席数の表示
            selectedSlide.Tags.Add("SEATNUM", Convert.ToString(keypads.Length));
            int x = 30;
            int y = 200;
            PowerPointShape shape = null;
            // Seats are laid out 20 to a row on a 22-point step, starting at (30,200). Seat 20
            // sits at x=448, y=200, and seat 21 starts the next row at x=30, y=222. Each seat is
            // named seatN and shows its keypad label.
            for (int i = 0; i < keypads.Length; i++) {
                shape = selectedSlide.Shapes.AddShapeFlowChartDelay(x, y, 20, 20);
                shape.Name = "seat" + (i + 1);
                shape.setText(keypads[i], -1, false);
                shape.FillTransparency = 1.0f;// 透過にする。
                shape.SetFontColor(BLACKCOLOR);// 文字を黒色にする。
                shape.SetRotation(-90.0f);// パワーポイントで１つ倒す。
                shape.SetTextOrientationVerticalFarEast();// 文字のみを90°立てる。
                x += 22;
                if ((i + 1) % 20 == 0) {
                    y += 22;
                    x = 30;
                }
            }

            return true;
        }


        /// <summary>
        /// Choices are laid out at x=30 on a 135-point step. The first five go at y=100, and from
        /// the sixth one the row moves to y=140, so answer 6 sits at (30,140). Only the sixth entry
        /// restarts the row, so answers past ten keep extending the second row to the right.
        /// </summary>
        private bool createSeatPart2Slide(PowerPointSlide selectedSlide, string quest,
                             string[] answers) {
            int fsize = 20;
            // 問題文を作成
            PowerPointShape shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(60, 20, 600, 60);
            shape.setText(quest, fsize, true);
            shape.setTextAlignCenter();
            shape.Name = SEATQUESTIONTAG;
            // 選択肢を作成
            int x = 30;
            int y = 100;
            for (int i = 0; i < answers.Length; i++) {
                if (i == 5) {
                    x = 30;
                    y = 140;
                }
                shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(x, y, 130, 30);
                shape.setText(((i + 1) + ": " + answers[i]), fsize, true);
                shape.Name = SEATANSWERTAG + (i + 1);
                shape.setTextAlignLeft();
                x += 135;

            }

            // 棒グラフの作成
            // まずは色を定義してもらう
            int right = Convert.ToInt32(getProperty(RendererProperty.P_COLORRIGHT));
            int wrong = Convert.ToInt32(getProperty(RendererProperty.P_COLORWRONG));
            setBarPreferences(RendererBarValueType.Number, RendererBarPosition.BottomFixed, false, false);
            addBar("RightBar", null, 540, 250, 40, 200);
            shape = getShapeBar(selectedSlide, "RightBar", 1);
            if (shape != null) { shape.SetBackgroundColor(right); }
            addBar("WrongBar", null, 610, 250, 40, 200);
            shape = getShapeBar(selectedSlide, "WrongBar", 1);
            if (shape != null) { shape.SetBackgroundColor(wrong); }

				# region 金マーク
				//金つける
				try {
                    // Copies the SEATGOLDTAG shape already on the slide as a 30x30 legend icon at
                    // (520,200). If that shape is missing, the exception is swallowed and no icon
                    // is added.
                    shape = selectedSlide.Shapes[SEATGOLDTAG];
                    PowerPointShape newshape;
                    newshape = shape.CopyShape();
                    newshape.Left = 520.0f;
                    newshape.Top = 200.0f;
                    newshape.Width = 30.0f;
                    newshape.Height = 30.0f;
                } catch (Exception) {
                }
				# endregion


				// 金数字の作成
				shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(570, 200, 120, 30);
                shape.setText("Gold Num", fsize, true);
                shape.Name = SEATGOLDNUMTAG;
                shape.setTextAlignLeft();
                // 正解数の作成
                shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(535, 450, 75, 30);
                shape.setText("100", fsize, true);
                shape.Name = SEATRIGHTNUMTAG;
                shape.setTextAlignLeft();
                // 不正解数の作成
                shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(610, 450, 75, 30);
                shape.setText("100", fsize, true);
                shape.Name = SEATWRONGNUMTAG;
                shape.setTextAlignLeft();

                return true;
        }

        /// <summary>
        /// スライドに座席表の内容を画面を表示する。
        /// </summary>
        /// <param name="selectedSlide"></param>
        /// <param name="keypads"></param>
        /// <param name="votes"></param>
        /// <param name="rights"></param>
        /// <returns></returns>
        private bool showSeatSlide(PowerPointSlide selectedSlide, string[] keypads, string[] votes, bool[] rights) {
            // 現在の座席情報を表し、シート変更を行う。
            int right = Convert.ToInt32(getProperty(RendererProperty.P_COLORRIGHT));
            int wrong = Convert.ToInt32(getProperty(RendererProperty.P_COLORWRONG));
            string gold = getProperty(RendererProperty.P_SCORING_SEAT_GOLD);
            int goldNum = 1;
            int rightNum = 0;
            int wrongNum = 0;
            // Reads the seat count from SEATNUM. The delete loop for earlier gold marks sits
            // inside one try, so it stops at the first goldN that is missing.
            int total = System.Convert.ToInt32(selectedSlide.Tags["SEATNUM"]);
            // 以前のデータは一度削除
            PowerPointShape shape = null;
            try {
                for (int i = 0; i < total; i++) {
                    shape = selectedSlide.Shapes["gold" + (i + 1)];
                    shape.Delete();
                }
            } catch (Exception) {
            }
            // 座席ごとに投票結果を反映する
            for (int j = 0; j < keypads.Length; j++) {
                try {
                    shape = selectedSlide.Shapes["seat" + (j + 1)];
                    // 座席の投票内容と正誤を取得する
                    string vote = null;
                    bool right_chk = false;
                    for (int i = 0; i < keypads.Length; i++) {
                        if (keypads[i].Equals(Convert.ToString(j + 1))) {
                            vote = votes[i];
                            right_chk = rights[i];
                            break;
                        }
                    }
                    // A seat that voted gets an opaque fill in the right or wrong color and is
                    // counted. For example, 12 right and 8 wrong give rightNum 12 and wrongNum 8.
                    if (vote != null) {
                        if (right_chk) {
                            shape.FillTransparency = 0.0f;
                            shape.SetBackgroundColor(right);
                            rightNum += 1;
                        } else {
                            shape.FillTransparency = 0.0f;
                            shape.SetBackgroundColor(wrong);
                            wrongNum += 1;
                        }
                        // Gold marks are drawn only when seatFirstShow is already true, the gold
                        // property is not "-1", and the vote equals it. Each mark copies
                        // SEATGOLDTAG and extends 5 points past the seat on every side. Marks are
                        // named gold1, gold2 and so on, which is the naming the delete loop relies
                        // on.
                        if (seatFirstShow && !gold.Equals("-1") && vote.Equals(gold)) {
                            PowerPointShape fromShape;
                            PowerPointShape toShape;
                            fromShape = selectedSlide.Shapes[SEATGOLDTAG];
                            toShape = fromShape.CopyShape();
                            toShape.Left = shape.Left - 5.0f;
                            toShape.Top = shape.Top - 5.0f;
                            toShape.Width = shape.Width + 10.0f;
                            toShape.Height = shape.Height + 10.0f;
                            toShape.Name = "gold" + goldNum;
                            goldNum++;
                        }
                    }
                } catch (Exception) {
                }
            }

            // Each bar gets its own count together with the sum of both counts and the larger of
            // the two. With 12 right and 8 wrong, the bars get 12 and 8, each with 20 and 12.
            updateSlideBar(selectedSlide, "RightBar", -1, rightNum, rightNum + wrongNum, Math.Max(rightNum, wrongNum));
            updateSlideBar(selectedSlide, "WrongBar", -1, wrongNum, rightNum + wrongNum, Math.Max(rightNum, wrongNum));

            // 金数字の更新
            try {
                shape = selectedSlide.Shapes[SEATGOLDNUMTAG];
                // goldNum starts at 1, so goldNum-1 is the number of marks drawn; when it is zero,
                // "-" is shown.
                if (goldNum > 1) {
                    shape.setText(Convert.ToString(goldNum - 1), -1, false);
                } else {
                    shape.setText("-", -1, false);
                }
            } catch (Exception) {
            }
            // 正解数の更新
            try {
                shape = selectedSlide.Shapes[SEATRIGHTNUMTAG];
                shape.setText(Convert.ToString(rightNum), -1, false);
            } catch (Exception) {
            }
            // 不正解数の更新
            try {
                shape = selectedSlide.Shapes[SEATWRONGNUMTAG];
                shape.setText(Convert.ToString(wrongNum), -1, false);
            } catch (Exception) {
            }

            // Set after the first show, so later calls can add gold marks until resetSeatSlide
            // clears the flag.
            seatFirstShow = true;
            return true;
        }

        /// <summary>
        /// スライドに座席パート2の内容を更新する。
        /// </summary>
        /// <param name="selectedSlide"></param>
        /// <param name="quest"></param>
        /// <param name="answers"></param>
        /// <returns></returns>
        private bool showSeatPart2Slide(PowerPointSlide selectedSlide, string quest,
                            string[] answers) {
            // 問題文の更新
            try {
                // Each part has its own try, so a missing question box does not stop the choices
                // from updating.
                PowerPointShape shape = selectedSlide.Shapes[SEATQUESTIONTAG];
                shape.setText(quest, -1, false);
            } catch (Exception) {
            }

            // 選択肢の更新
            try {
                // Writes up to ten answer boxes and blanks those that have no answer. The loop
                // sits inside one try, so it ends at the first answer box that is missing, and
                // answers past ten are ignored.
                for (int i = 0; i < 10; i++) {
                    PowerPointShape shape = selectedSlide.Shapes[SEATANSWERTAG + (i + 1)];
                    if (answers.Length > i) {
                        shape.setText(((i + 1) + ": " + answers[i]), -1, false);
                    } else {
                        shape.setText("", -1, false);
                    }
                }
            } catch (Exception) {
            }

            return true;
        }

        /// <summary>
        /// 座席表のスコア情報表示部分をリセットする。
        /// </summary>
        /// <param name="selectedSlide"></param>
        /// <returns></returns>
        private bool resetSeatSlide(PowerPointSlide selectedSlide) {
            // Deletes the gold marks, makes the seats transparent up to SEATNUM, sets the
            // question, choice and gold-count text to "-", and sets both counts back to "100". The
            // bars are not touched.
            int total = System.Convert.ToInt32(selectedSlide.Tags["SEATNUM"]);

            // 以前のデータは一度削除
            PowerPointShape shape = null;
            try {
                for (int i = 0; i < total; i++) {
                    shape = selectedSlide.Shapes["gold" + (i + 1)];
                    shape.Delete();
                }
            } catch (Exception) {
            }
            // 座席の色をリセット
            try {
                for (int j = 0; j < total; j++) {
                    shape = selectedSlide.Shapes["seat" + (j + 1)];
                    shape.FillTransparency = 1.0f;
                }
            } catch (Exception) {
            }
            // 問題文の削除
            try {
                shape = selectedSlide.Shapes[SEATQUESTIONTAG];
                shape.setText("-", -1, false);
            } catch (Exception) {
            }
            // 選択肢の削除
            try {
                // Like the other loops here, this one stops at the first missing answer box,
                // because the try encloses the whole loop.
                for (int j = 0; j < 10; j++) {
                    shape = selectedSlide.Shapes[SEATANSWERTAG + (j + 1)];
                    shape.setText("-", -1, false);
                }
            } catch (Exception) {
            }
            try {
                shape = selectedSlide.Shapes[SEATGOLDNUMTAG];
                shape.setText("-", -1, false);
            } catch (Exception) {
            }
            // 正解数のリセット
            try {
                shape = selectedSlide.Shapes[SEATRIGHTNUMTAG];
                shape.setText("100", -1, false);
            } catch (Exception) {
            }
            // 不正解数のリセット
            try {
                shape = selectedSlide.Shapes[SEATWRONGNUMTAG];
                shape.setText("100", -1, false);
            } catch (Exception) {
            }
            // Cleared so that the next showSeatSlide draws no gold marks.
            seatFirstShow = false;
            return true;
        }

        #endregion

        #region 座席表画面作成処理(新規版) -- テーブルループの拡張

        // スライドに座席表画面の作成を関数化して行う。
        private bool createSlideSeatTable(string code, string quest, string[] answers,
                            string template) {
            // 座席表を作成していく画面
            PowerPointSlide selectedSlide = insertSlide(template);
            // addTag and resetSlideParameter run after the switch in every case, even when
            // building failed or the code is unknown; an unknown code leaves result false.
            if (selectedSlide == null) return false;

            bool result = false;
            int titleSet = 1;
            bool[] colorSet = null;
            int[] numSet = null;

            switch (code) {
                case "SeatTable":
                    result = createSlideSeatTableBasic(selectedSlide, answers, CHOICELIST,
                        false);
                    if (!result) {
                        break;
                    }
                    result = addSlideSeatTableRight(selectedSlide);
                    break;
                // After building, answers is replaced by the first size entries of CHOICELIST,
                // where size comes from the color-count tag. colorSet is filled with false and
                // numSet with 1. If the tag cannot be read, size stays 0 and all three arrays are
                // empty. This replacement runs whether or not the build succeeded.
                case "SeatTableColor":
                    result = createSlideSeatTableBasic(selectedSlide, answers, CHOICELIST,
                        false);
                    if (result) {
                        result = addSlideSeatTableColor(selectedSlide, false);
                    }
                    // Colorは特殊仕様にする
                    int size = 0;
                    try {
                        size = System.Convert.ToInt32(
                                selectedSlide.Tags[PROPSEATTABLECOLORNUM]);
                    } catch (Exception) {
                    }
                    answers = new string[size];
                    colorSet = new bool[size];
                    numSet = new int[size];
                    for (int i = 0; i < size; i++) {
                        answers[i] = CHOICELIST[i];
                        colorSet[i] = false;
                        numSet[i] = 1;
                    }
                    break;
                case "SeatTableLast":
                    // noData is true here, so one extra bar and one extra color are added for the
                    // no-data entry.
                    result = createSlideSeatTableBasic(selectedSlide, answers, LASTLIST, true);
                    if (!result) {
                        break;
                    }
                    result = addSlideSeatTableColor(selectedSlide, true);
                    break;
                // Builds with LASTLIST labels and no no-data bar, then passes answers on to
                // addSlideSeatTableMedal.
                case "SeatTableMedal":
                    // SeatTableの金銀銅版
                    result = createSlideSeatTableBasic(selectedSlide, answers, LASTLIST,
                                    false);
                    if (!result) {
                        break;
                    }
                    result = addSlideSeatTableMedal(selectedSlide, answers);
                    break;
            }
            addTag(selectedSlide, code, quest, titleSet, answers, colorSet,
                            numSet);
            // PowerPointRendererのプロパティ 出力安全のためリセット
            resetSlideParameter();
            return result;
        }

        private bool createSlideSeatTableBasic(PowerPointSlide selectedSlide,
                            string[] parameters, string[] texts, bool noData) {
            if (selectedSlide == null) return false;
            // Reads the parameters by position: [0] table count, [1] seats per table, [2] table
            // numbers shown, [3] seat numbers shown, [4] letter flag, [5] fixed flag, [6] bar
            // count, [7] color count, [8] split flag, which may be null. Indexes up to 8 are read
            // inside the try, so an array shorter than 9 returns false.
            if (parameters.Length < 2) {
                return false;
            }
            int table = -1;
            int perTable = -1;
            bool tableDisplay = false;
            bool seatDisplay = false;
            bool useLetter = false;
            bool useFixed = false;
            bool useSplit = false;
            int barSet = 0;
            int colorSet = 0;
            try {
                table = System.Convert.ToInt32(parameters[0]);
                perTable = System.Convert.ToInt32(parameters[1]);
                // A flag counts only when it equals Boolean.TrueString ("True") exactly; "true"
                // stays false.
                if (parameters[2].Equals(System.Boolean.TrueString)) {
                    tableDisplay = true;
                }
                if (parameters[3].Equals(System.Boolean.TrueString)) {
                    seatDisplay = true;
                }
                if (parameters[4].Equals(System.Boolean.TrueString)) {
                    useLetter = true;
                }
                if (parameters[5].Equals(System.Boolean.TrueString)) {
                    useFixed = true;
                }
                barSet = System.Convert.ToInt32(parameters[6]);
                colorSet = System.Convert.ToInt32(parameters[7]);
                if (parameters[8]!=null){
                    if (parameters[8].Equals(System.Boolean.TrueString)) {
                        useSplit = true;
                    }
                }
                // In split mode the labels come from LASTPAIRLIST and the color count is halved,
                // rounding up, so 5 becomes 3.
                if (useSplit) {
                    // 選択ラベル変更
                    texts = LASTPAIRLIST;
                    // 選択肢計算方法を変更
                    colorSet = (colorSet + 1) / 2;
                }
                // With a no-data entry, both counts grow by one; for example, 4 bars become 5 and
                // the last one is labeled NODATA.
                if (noData) {
                    // データなしがある場合は処理を拡張
                    colorSet = colorSet + 1;
                    barSet = barSet + 1;
                }
            } catch (Exception) {
                return false;
            }
            // スライドの座席数の表示
            selectedSlide.Tags.Add(PROPSEATTABLETABLENUM, Convert.ToString(table));
            selectedSlide.Tags.Add(PROPSEATTABLESEATNUM, Convert.ToString(perTable * table));
            selectedSlide.Tags.Add(PROPSEATTABLETABLEDISPLAY, useLetter.ToString());
            selectedSlide.Tags.Add(PROPSEATTABLESEATDISPLAY, useFixed.ToString());
            selectedSlide.Tags.Add(PROPSEATTABLEBARNUM, Convert.ToString(barSet));
            selectedSlide.Tags.Add(PROPSEATTABLECOLORNUM, Convert.ToString(colorSet));

            // Returns false only when both counts are below 1. If just one is, the loops create
            // fewer shapes or none, and the bars are still built.
            if (table < 1 && perTable < 1) {
                return false;
            }

            // Tables are 20-point circles placed 60 apart, ten to a row, with rows 60 apart
            // starting at (70,50). Table 11 therefore sits at (70,110).
            int x = 70;
            int z = 50;
            int wM = 20;
            int xP = 20;
            int zP = 20;
            int wP = 10;
            int seatNum = 1;
            PowerPointShape shape = null;
            for (int i = 0; i < table; i++) {
                shape = selectedSlide.Shapes.AddShapeOval(x, z, wM, wM);
                shape.Name = "table" + (i + 1);
                if (tableDisplay) {
                    shape.setText(System.Convert.ToString(i + 1), wM / 2, false);
                }
                // 円周を6分割する
                for (int j = 0; j < perTable; j++) {
                    switch (j) {
                        case 0:
                            xP = x - wP;
                            zP = z + (wM / 2) - (wP / 2) - 2;
                            break;
                        case 1:
                            xP = x - (wP / 2) - 3;
                            zP = z + (wM / 2) + (wP / 3);
                            break;
                        case 2:
                            xP = x + (wM / 2) - 10;
                            zP = z + wM;
                            break;
                        case 3:
                            xP = x + (wM / 2) - 10 + wP;
                            zP = z + wM;
                            break;
                        case 4:
                            xP = x + (wP / 2) + 10 + 3;
                            zP = z + (wM / 2) + (wP / 3);
                            break;
                        case 5:
                            xP = x + wM;
                            zP = z + (wM / 2) - (wP / 2) - 2;
                            break;
                        default:
                            xP = x + (wM / 2) - 5;
                            zP = z - (wP * (j - 5));
                            break;
                    }
                    shape = selectedSlide.Shapes.AddShapeOval(xP, zP, wP, wP);
                    shape.Name = "seat" + seatNum;
                    if (seatDisplay) {
                        // 座席番号の表示
                        shape.setText(System.Convert.ToString(seatNum), wP - 2, false);
                    }
                    seatNum++;
                }
                // After every tenth table, x returns to 70 and z moves down 60 for a new row of
                // tables.
                if ((i + 1) % 10 == 0) {
                    x = 70;
                    z = z + 60;
                } else {
                    x = x + 60;
                }
            }
            // 棒グラフの作成
            PowerPointShape shape2 = null;
            // The bar area is 220 points divided by the bar count, using integer division. With 4
            // bars each row is 55 high, labels sit at y=300, 355, 410 and 465, and each bar is 45
            // high. A count of 0 builds no bars and skips the division.
            if (barSet > 0) {
                // 棒の領域は220にする
                int barPer = 220 / barSet;
                int barNum = barSet;
                int barSize = 26;
                // 棒が6本を超える場合は文字を小さくする
                if (barNum > 6) { barSize = 20; }
                for (int i = 0; i < barNum; i++) {
                    // 選択肢ラベルの表示
                    shape2 = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(
                        60, 300 + (i * barPer), 340, 30);
                    // texts needs one label for each bar, or one fewer when the last bar is the
                    // no-data bar.
                    if (noData && (i == barSet - 1)) {
                        shape2.setText(NODATA, barSize, true);
                    } else {
                        shape2.setText(texts[i], barSize, true);
                    }
                    if (shape2.HasTextFrame) {
                        shape2.setTextAlignLeft();
                    }
                    // Bars are named by their 1-based index and placed at x=400 with width 200,
                    // next to their labels.
                    addBar(selectedSlide, Convert.ToString(i + 1), null, 400, 300 + (i * barPer),
                            200, barPer - 10,barSize, barNum);
                }
            }
            return true;
        }

        private bool addSlideSeatTableRight(PowerPointSlide selectedSlide) {
            if (selectedSlide == null) return false;

            // Adds two 20-point circles at x=720: a green one named rightResult and, 30 points
            // below it, a red one named wrongResult.
            PowerPointShape shape = selectedSlide.Shapes.AddShapeOval(
                    720, 200, 20, 20);
            shape.Name = "rightResult";
            shape.SetBackgroundColor(GREENCOLOR);
            shape = selectedSlide.Shapes.AddShapeOval(
                    720, 230, 20, 20);
            shape.Name = "wrongResult";
            shape.SetBackgroundColor(this.REDCOLOR);


            return true;
        }
        #endregion
    }

}
