/*
 * Builds and updates the seat-table, slider and SMS slides of a PowerPoint-driven quiz renderer.
 * Creation methods add named shapes and record layout counts in slide tags, and later calls find
 * those shapes again by the same names. The show methods take the slide in the running slideshow,
 * or the current slide if none is showing, and choose a handler from its slide-type tag. That
 * handler recolours, moves or relabels the named shapes from vote arrays, and the reset methods
 * put them back. Before painting a seat or table, the code saves its original colour in a
 * "ResetColor" tag so that a reset can restore it. Most per-shape steps sit in try/catch, so a
 * missing shape or a value that cannot be parsed skips only that item.
 */
using System;
using System.Windows.Forms;
using JaldaDex;
using PowerPointMgrInterface;

namespace PowerPointRenderer
{
	/// <summary>
	/// 질문지 화면 렌더러 플러그인
	/// </summary>
	public partial class PowerPointCtl
	{
		/// <summary>
		/// 파워포인트용 좌석배치도 슬라이드 - 5지선다 색상모드 정답화면 추가
		/// 현재 표시된 슬라이드에 정답분포 색상설정칸을 추가한다
		/// </summary>
		/// <param name="selectedSlide"></param>
		/// <returns></returns>
		private bool addSlideSeatTableColor(PowerPointSlide selectedSlide, bool noData)
		{
			// Returns false only for a null slide; otherwise the result is true, even when no
			// colour swatch is added.
			if (selectedSlide == null)
				return false;

			//정답수
			int correctAnswerNum = 0;
			// If reading or converting the tag throws, correctAnswerNum stays 0, and every swatch
			// then goes on the right side.
			try
			{
				correctAnswerNum = Convert.ToInt32(selectedSlide.Tags[PROPSEATTABLEBARNUM]);
			}
			catch (Exception) { }

			//색상수
			int colorNum = 0;
			// A zero or unreadable colour count adds no swatches at all.
			try
			{
				colorNum = Convert.ToInt32(selectedSlide.Tags[PROPSEATTABLECOLORNUM]);
			}
			catch (Exception) { }

			if (colorNum > 0)
			{
				PowerPointShape ppshape = null;
				int centerTop = 300;//슬라이드 Y축 중앙설정
				// Integer vertical spacing between swatches; for example, colorNum 5 gives gap 44,
				// so the swatch tops are 305, 349, 393, 437 and 481.
				int gap = 220 / colorNum;
				// The first correctAnswerNum swatches go at x=30 and the rest at x=720; with 2
				// correct answers and 5 colours, swatches 1-2 sit left and 3-5 sit right.
				for (int i = 0; i < colorNum; i++)
				{
					//작으면 왼쪽, 많으면 오른쪽
					if (correctAnswerNum > i)
						ppshape = selectedSlide.Shapes.AddShapeOval(30, (centerTop + i * gap + 5), 20, 20);
					else
						ppshape = selectedSlide.Shapes.AddShapeOval(720, (centerTop + i * gap + 5), 20, 20);

					// The names ResultColor1..N are the keys that showSeatTableVotesColor uses to
					// read a colour by vote number, and COLORLIST needs at least colorNum entries.
					ppshape.Name = "ResultColor" + (i + 1);
					ppshape.SetBackgroundColor(COLORLIST[i]);
				}
			}
			return true;
		}

		/// <summary>
		/// 파워포인트용 좌석배치도 메달 모드용 슬라이드에 이미지 삽입
		/// 슬라이드 우측에 1,2,3,4위 4개의 메달이미지를 투입
		/// </summary>
		/// <param name="selectedSlide"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		private bool addSlideSeatTableMedal(PowerPointSlide selectedSlide, string[] parameters)
		{
			//추가 파라미터별 명령처리
			string root = Environment.CurrentDirectory;
			// The ninth parameter, if present, replaces the image folder; a shorter array throws
			// here, the exception is caught, and the current directory is kept.
			try
			{
				root = parameters[8];
			}
			catch (Exception)
			{ }

			// Four 60x60 medal pictures are stacked at x=720 with tops 0, 50, 100 and 150; their
			// names are the templates that showSeatTableVotesMedal copies.
			PowerPointShape ppshape = selectedSlide.Shapes.AddPicture(System.IO.Path.Combine(root, "medalgold.png"), 720, 0, 60, 60);
			ppshape.Name = "GoldMedal";

			ppshape = selectedSlide.Shapes.AddPicture(System.IO.Path.Combine(root, "medalsilver.png"), 720, 50, 60, 60);
			ppshape.Name = "SilverMedal";

			ppshape = selectedSlide.Shapes.AddPicture(System.IO.Path.Combine(root, "medalbronze.png"), 720, 100, 60, 60);
			ppshape.Name = "BronzeMedal";

			ppshape = selectedSlide.Shapes.AddPicture(System.IO.Path.Combine(root, "medalfour.png"), 720, 150, 60, 60);
			ppshape.Name = "FourMedal";
			return true;
		}

		/// <summary>
		/// 좌석배치도 슬라이드에 현재 선택된 유형별 결과 내용을 표시
		/// </summary>
		/// <param name="items"></param>
		/// <param name="votes"></param>
		/// <param name="rights"></param>
		/// <returns></returns>
		private bool showSeatTableVotes(string[] items, string[] votes, bool[] rights)
		{
			//선택된 슬라이드 대상으로
			PowerPointSlide ppslide = pptMgr.GetShowSlide();
			// The slide in the running slideshow comes first; the current slide in the editor is
			// used only when no slideshow slide is returned.
			if (ppslide == null)
				ppslide = pptMgr.GetCurrentSlide();

			if (ppslide == null)
				return false;

			// Dispatches on the slide-type tag; SeatTableColor and SeatTableLast share the colour
			// handler, and an unknown type returns false.
			if (ppslide.Tags[SLIDETYPETAG].Equals("SeatTable"))
			{
				return showSeatTableVotesBasic(ppslide, votes, rights);
			}
			else if (ppslide.Tags[SLIDETYPETAG].Equals("SeatTableColor"))
			{
				return showSeatTableVotesColor(ppslide, votes, rights);
			}
			else if (ppslide.Tags[SLIDETYPETAG].Equals("SeatTableLast"))
			{
				return showSeatTableVotesColor(ppslide, votes, rights);
			}
			else if (ppslide.Tags[SLIDETYPETAG].Equals("SeatTableMedal"))
			{
				// Medal mode needs only votes, because the order of the entries decides the
				// ranking.
				return showSeatTableVotesMedal(ppslide, votes);
			}
			return false;
		}

		/// <summary>
		/// 좌석배치도 슬라이드에 일반모드로 결과 표시
		/// 보드색
		/// </summary>
		/// <param name="selectedSlide"></param>
		/// <param name="votes"></param>
		/// <param name="rights"></param>
		/// <returns></returns>
		private bool showSeatTableVotesBasic(PowerPointSlide selectedSlide, string[] votes, bool[] rights)
		{
			//좌석, 테이블 정보
			int cntTable = Convert.ToInt32(selectedSlide.Tags[PROPSEATTABLETABLENUM]);
			// These tag conversions are not wrapped, so a non-numeric or non-boolean tag throws
			// out of this method.
			int cntSeat = Convert.ToInt32(selectedSlide.Tags[PROPSEATTABLESEATNUM]);

			//테이블, 좌석 표시여부
			bool showTable = Convert.ToBoolean(selectedSlide.Tags[PROPSEATTABLETABLEDISPLAY]);
			bool showSeat = Convert.ToBoolean(selectedSlide.Tags[PROPSEATTABLESEATDISPLAY]);

			//막대그래프 갯수
			int cntBarGraph = Convert.ToInt32(selectedSlide.Tags[PROPSEATTABLEBARNUM]);
			
			//정답컬러
			PowerPointShape right = selectedSlide.Shapes["rightResult"];
			// The correct and incorrect colours are read from the "rightResult" and "wrongResult"
			// swatch shapes on the slide.
			int rightColor = right.GetBackgroundColor();
			
			//오답컬러
			PowerPointShape wrong = selectedSlide.Shapes["wrongResult"];
			int wrongColor = wrong.GetBackgroundColor();

			//background color change
			PowerPointShape ppshape = null;
			if (showTable)
			{
				// rights holds the tables first and then the seats, so with 3 tables the first
				// seat's flag is rights[3].
				for (int i = 0; i < cntTable; i++)
				{
					try
					{
						ppshape = selectedSlide.Shapes["table" + (i + 1)];
						// Saving before painting keeps the pre-result colour for
						// resetSeatTableVotesBasic.
						saveResetColor(ppshape);
						if (rights[i])
							ppshape.SetBackgroundColor(rightColor);
						else
							ppshape.SetBackgroundColor(wrongColor);
					}
					catch (Exception) { }
				}
			}

			// A missing seat shape or a rights array shorter than cntTable + cntSeat throws, and
			// the catch skips only that seat.
			if (showSeat)
			{
				for (int j = 0; j < cntSeat; j++)
				{
					try
					{
						ppshape = selectedSlide.Shapes["seat" + (j + 1)];
						saveResetColor(ppshape);
						if (rights[cntTable + j])
							ppshape.SetBackgroundColor(rightColor);
						else
							ppshape.SetBackgroundColor(wrongColor);
					}
					catch (Exception) { }
				}
			}

			//막대그래프표시 추가
			if (cntBarGraph > 0)
			{
				// validVote counts non-empty votes, and maxVote is the largest count among labels
				// "1".."cntBarGraph"; for votes {"1","2","2","",null} with 2 bars, validVote is 3,
				// the counts are 1 and 2, and maxVote is 2.
				int validVote = getValidVote(votes);
				int maxVote = getMaxVote(votes, cntBarGraph);
				for (int i = 0; i < cntBarGraph; i++)
				{
					int cntBar = getNumberOfVote(votes, Convert.ToString(i + 1));
					// Bar n shows the number of votes exactly equal to the string n, together with
					// the total and the maximum used for scaling.
					updateSlideBar(selectedSlide, Convert.ToString(i + 1), i + 1, cntBar, validVote, maxVote);
				}
			}			
			return true;
		}

		/// <summary>
		/// 정상 투표자수 얻기
		/// </summary>
		/// <param name="votes"></param>
		/// <returns></returns>
		private int getValidVote(string[] votes)
		{
			int cnt =0;
			// Only null and empty entries are excluded; any other string counts as valid,
			// including "0" or a label with no bar.
			for(int i=0;i < votes.Length;i++)
				if(votes[i]!=null && !votes[i].Equals(""))
					cnt++;
			return cnt;
		}

		/// <summary>
		/// 최대투표수 얻기
		/// </summary>
		/// <param name="votes"></param>
		/// <returns></returns>
		private int getMaxVote(string[] votes,int barNum)
		{
			int maxCnt = 0;
			// Only labels "1" through barNum are considered, and each is recounted over the whole
			// array; the result is 0 when barNum is zero or nothing matches.
			for (int i = 0; i < barNum; i++)
			{
				int cnt = this.getNumberOfVote(votes,Convert.ToString(i+1));
				if(cnt > maxCnt)
					maxCnt = cnt;
			}
			return maxCnt;
		}

		/// <summary>
		/// 투표에서 특정정보의 수를 세어준다
		/// </summary>
		/// <param name="votes"></param>
		/// <param name="vote"></param>
		/// <returns></returns>
		private int getNumberOfVote(string[] votes,string vote)
		{
			int cnt = 0;
			for (int i = 0; i < votes.Length; i++)
			{
				// Matching is an exact ordinal string comparison, so "01" or " 1" is not counted
				// as "1".
				if(votes[i] != null && votes[i].Equals(vote))
					cnt++;
			}
			return cnt;
		}

		/// <summary>
		/// 색상모드로 투표결과를 표시
		/// </summary>
		/// <param name="selectedSlide"></param>
		/// <param name="votes"></param>
		/// <param name="rights"></param>
		/// <returns></returns>
		private bool showSeatTableVotesColor(PowerPointSlide selectedSlide, string[] votes, bool[] rights)
		{
			//좌석, 테이블 정보
			int cntTable = Convert.ToInt32(selectedSlide.Tags[PROPSEATTABLETABLENUM]);
			int cntSeat = Convert.ToInt32(selectedSlide.Tags[PROPSEATTABLESEATNUM]);

			//테이블, 좌석 표시여부
			bool showTable = Convert.ToBoolean(selectedSlide.Tags[PROPSEATTABLETABLEDISPLAY]);
			bool showSeat = Convert.ToBoolean(selectedSlide.Tags[PROPSEATTABLESEATDISPLAY]);

			//막대그래프 갯수
			int cntBarGraph = Convert.ToInt32(selectedSlide.Tags[PROPSEATTABLEBARNUM]);

			PowerPointShape ppshape = null;
			PowerPointShape right = null;
			if (showTable)
			{
				for (int i = 0; i < cntTable; i++)
				{
					try
					{
						// A null entry converts to 0, while a non-numeric entry or an index past
						// the array throws inside the inner try; both leave vote at 0.
						int vote = 0;
						try
						{
							vote = Convert.ToInt32(votes[i]);
						}
						catch (Exception) { }

						// A vote from 1 to 10 takes the colour of swatch ResultColor{vote}; if
						// that swatch cannot be read, the outer catch skips this table.
						if (vote > 0 && vote < 11)
						{
							right = selectedSlide.Shapes["ResultColor" + vote];
							int rightColor = right.GetBackgroundColor();

							ppshape = selectedSlide.Shapes["table" + (i + 1)];
							saveResetColor(ppshape);
							ppshape.SetBackgroundColor(rightColor);
						}
						else if (vote == -1)
						{
							ppshape = selectedSlide.Shapes["table" + (i + 1)];
							ppshape.SetBackgroundColor(0);
						}
						else
						{
							ppshape = selectedSlide.Shapes["table" + (i + 1)];
							int greenColor = Convert.ToInt32(ppshape.Tags["ResetColor"]);
							ppshape.SetBackgroundColor(greenColor);
						}
					}
					catch (Exception) { }
				}
			}

			if (showSeat)
			{
				for (int j = 0; j < cntSeat; j++)
				{
					try
					{
						int vote = 0;
						try
						{
							// Seat votes start after the table votes, with the same
							// tables-then-seats layout as rights in basic mode.
							vote = Convert.ToInt32(votes[cntTable + j]);
						}
						catch (Exception) { }

						if (vote > 0 && vote < 11)
						{
							right = selectedSlide.Shapes["ResultColor" + vote];
							int rightColor = right.GetBackgroundColor();

							ppshape = selectedSlide.Shapes["seat" + (j + 1)];
							saveResetColor(ppshape);
							ppshape.SetBackgroundColor(rightColor);
						}
						else if (vote == -1)
						{
							ppshape = selectedSlide.Shapes["seat" + (j + 1)];
							ppshape.SetBackgroundColor(0);
						}
						else
						{
							ppshape = selectedSlide.Shapes["seat" + (j + 1)];
							int greenColor = Convert.ToInt32(ppshape.Tags["ResetColor"]);
							ppshape.SetBackgroundColor(greenColor);
						}
					}
					catch (Exception) { }
				}
			}

			//막대그래프표시 추가
			if (cntBarGraph > 0)
			{
				// The bar update matches basic mode: counts of "1".."cntBarGraph" are scaled by
				// the non-empty vote total and the largest count.
				int validVote = getValidVote(votes);
				int maxVote = getMaxVote(votes, cntBarGraph);
				for (int i = 0; i < cntBarGraph; i++)
				{
					int cntBar = getNumberOfVote(votes, Convert.ToString(i + 1));
					updateSlideBar(selectedSlide, Convert.ToString(i+1), i + 1, cntBar, validVote, maxVote);
				}
			}
			return true;
		}

		/// <summary>
		/// 메달모드로 정답표시 그래프 결과 표시
		/// </summary>
		/// <param name="selectedSlide"></param>
		/// <param name="votes"></param>
		/// <returns></returns>
		private bool showSeatTableVotesMedal(PowerPointSlide selectedSlide, string[] votes)
		{
			//좌석, 테이블 정보
			int cntTable = Convert.ToInt32(selectedSlide.Tags[PROPSEATTABLETABLENUM]);

			PowerPointShape ppshape = null;
			int medalCount = 1;
			// Each vote entry is a table number, and its position sets the medal by i % 4 (gold,
			// silver, bronze, fourth), repeating from index 4, so index 5 gets silver again; the
			// "0" check runs outside the try, so a null entry throws out of the method.
			for (int i = 0; i < votes.Length; i++)
			{
				if (!votes[i].Equals("0"))
				{
					try
					{
						// The medal copy is placed 5 points outside the table shape on every side,
						// so it frames the table.
						ppshape = selectedSlide.Shapes["table" + votes[i]];
						if (ppshape != null)
						{
							PowerPointShape medalShape = null;
							if (i % 4 == 0)
								medalShape = selectedSlide.Shapes["GoldMedal"];
							else if (i % 4 == 1)
								medalShape = selectedSlide.Shapes["SilverMedal"];
							else if (i % 4 == 2)
								medalShape = selectedSlide.Shapes["BronzeMedal"];
							else if (i % 4 == 3)
								medalShape = selectedSlide.Shapes["FourMedal"];

							if (medalShape != null)
							{
								PowerPointShape currentMedal = medalShape.CopyShape();
								currentMedal.Left = ppshape.Left - 5;
								currentMedal.Top = ppshape.Top - 5;
								currentMedal.Width = ppshape.Width + 10;
								currentMedal.Height = ppshape.Height + 10;

								// medalCount grows only after a copy is made, so the names medal1,
								// medal2 and onward follow one another with no gaps, and
								// resetSeatTableVotesMedal deletes them by those names.
								currentMedal.Name = "medal" + medalCount;
								medalCount++;
							}
						}
					}
					catch (Exception) { }
				}
			}
			return true;
		}

		/// <summary>
		/// 좌석배치도 슬라이드 리셋, 일반모드가 먼저 작성됨
		/// </summary>
		/// <param name="selectedSlide"></param>
		/// <returns></returns>
		private bool resetSeatTableVotes(PowerPointSlide selectedSlide)
		{
			// All three colour-based types use the basic reset, because each one restores from the
			// ResetColor tags and resets the bars.
			if (selectedSlide.Tags[SLIDETYPETAG].Equals("SeatTable"))
			{
				return resetSeatTableVotesBasic(selectedSlide);
			}
			else if (selectedSlide.Tags[SLIDETYPETAG].Equals("SeatTableColor"))
			{
				return resetSeatTableVotesBasic(selectedSlide);
			}
			else if (selectedSlide.Tags[SLIDETYPETAG].Equals("SeatTableLast"))
			{
				return resetSeatTableVotesBasic(selectedSlide);
			}
			else if (selectedSlide.Tags[SLIDETYPETAG].Equals("SeatTableMedal"))
			{
				return resetSeatTableVotesMedal(selectedSlide);
			}
			return false;
		}

		/// <summary>
		/// Saves the shape's colour in its "ResetColor" tag before results repaint it. A colour
		/// already saved stays, so results shown again do not replace the colour a reset restores.
		/// </summary>
		private static void saveResetColor(PowerPointShape ppshape)
		{
			if (string.IsNullOrEmpty(ppshape.Tags["ResetColor"]))
				ppshape.Tags.Add("ResetColor", Convert.ToString(ppshape.GetBackgroundColor()));
		}

		/// <summary>
		/// 좌석배치도 슬라이드, 일반 결과모드 리셋
		/// </summary>
		/// <param name="selectedSlide"></param>
		/// <returns></returns>
		private bool resetSeatTableVotesBasic(PowerPointSlide selectedSlide)
		{
			//파워포인트 색상지정방식 Blue+Green*256+Red*256*256;
			//좌석, 테이블 정보
			int cntTable = Convert.ToInt32(selectedSlide.Tags[PROPSEATTABLETABLENUM]);
			int cntSeat = Convert.ToInt32(selectedSlide.Tags[PROPSEATTABLESEATNUM]);
			int cntBarGraph = Convert.ToInt32(selectedSlide.Tags[PROPSEATTABLEBARNUM]);

			//background color change
			PowerPointShape ppshape = null;
			// Unlike the show methods, these loops ignore the table and seat display flags; a
			// shape whose tag cannot be read or converted is skipped by the catch.
			for (int i = 0; i < cntTable; i++)
			{
				try
				{
					ppshape = selectedSlide.Shapes["table" + (i + 1)];
					int color = Convert.ToInt32(ppshape.Tags["ResetColor"]);
					ppshape.SetBackgroundColor(color);
				}
				catch (Exception) { }
			}

			for (int j = 0; j < cntSeat; j++)
			{
				try
				{
					ppshape = selectedSlide.Shapes["seat" + (j + 1)];
					int color = Convert.ToInt32(ppshape.Tags["ResetColor"]);
					ppshape.SetBackgroundColor(color);
				}
				catch (Exception) { }
			}

			if (cntBarGraph > 0)
			{
				for (int i = 0; i < cntBarGraph; i++)
				{
					// Each bar is reset with the bar count passed as the total.
					resetBar(selectedSlide, null,i+1, cntBarGraph );
				}
			}
			return false;
		}

		/// <summary>
		/// 좌석배치도 슬라이드, 메달표시 결과모드 리셋
		/// </summary>
		/// <param name="selectedSlide"></param>
		/// <returns></returns>
		private bool resetSeatTableVotesMedal(PowerPointSlide selectedSlide)
		{
			//좌석, 테이블 정보
			int cntTable = Convert.ToInt32(selectedSlide.Tags[PROPSEATTABLETABLENUM]);

			PowerPointShape ppshape = null;
			// Deletes medal1 through medalN, where N is the table count; names that are not found
			// fall into the catch and are skipped.
			for (int i = 0; i < cntTable; i++)
			{
				try
				{
					ppshape = selectedSlide.Shapes["medal" + (i + 1)];
					ppshape.Delete();
				}
				catch (Exception) { }
			}
			return true;
		}

		/// <summary>
		/// 아침만점 슬라이드 생성
		/// </summary>
		/// <param name="code"></param>
		/// <param name="quest"></param>
		/// <param name="answers"></param>
		/// <returns></returns>
		private bool createSlideSlider(string code, string quest, string[] answers, string template)
		{
			// A slide is inserted from the template before the code is checked, so an unrecognised
			// code leaves the inserted slide and returns false.
			PowerPointSlide selectedSlide = insertSlide(template);
			if(selectedSlide == null)
				return false;

			//슬라이더 슬라이드 종류별로 따로 생성하도록
			bool ppt = false;
			switch (code)
			{
				case "SliderScore":
				case "SliderScoreDemo":
					ppt = createSlideScoreSlider(code, selectedSlide, quest, answers);
					break;
				case "SliderScoreYesNo":
					ppt = createSlideScoreSlider(code, selectedSlide, quest, answers);
					break;
			}
			return ppt;
		}

		/// <summary>
		/// Score 이름이 붙은 아침만점용 슬라이더 슬라이드 작성
		/// </summary>
		/// <param name="selectedSlide"></param>
		/// <param name="quest"></param>
		/// <param name="answers"></param>
		/// <returns></returns>
		private bool createSlideScoreSlider(string type, PowerPointSlide selectedSlide, string quest, string[] answers)
		{			
			if (selectedSlide == null)
				return false;

			// quest is the per-slider range; a non-numeric value leaves 0, which switches to the
			// fallback below.
			int questValue = 0;
			try
			{
				questValue = Convert.ToInt32(quest);
			}
			catch (Exception) { }

			//바갯수
			selectedSlide.Tags.Add(PROPSLIDERBARNUM, Convert.ToString(answers.Length));
			if (type.Equals("SliderScore") || type.Equals("SliderScoreDemo"))
				createAnswerShapes(selectedSlide, answers, false);

			// With no numeric range, the range becomes the number of answers and a single slider
			// is drawn; 4 answers with an empty quest give one slider labelled 1-4, while the tag
			// still says 4.
			if (questValue == 0)
			{
				questValue = answers.Length;
				answers = new string[1];
			}

			if (answers.Length > 0)
			{
				int headerTextSize = 28;
				// The header size drops 2 for each answer beyond 5, so 7 answers give 24.
				if (answers.Length > 5)
					headerTextSize = headerTextSize - (2 * (answers.Length - 5));
				// Rows share 320 points of height; with 4 sliders, step is 80 and haf is 40, so
				// the tops are 170, 250, 330 and 410 and the height is min(34, 40) = 34.
				int step = 320 / answers.Length;
				int haf = step / 2;
				for (int i = 0; i < answers.Length; i++)
				{
					switch(type)
					{
						case "SliderScore":
						case "SliderScoreDemo":
							CreateSlider(selectedSlide, "Slider" + Convert.ToString(i + 1), questValue, 400, 150 + haf/ 2 + (i * step), 250, Math.Min(34,haf), headerTextSize);
							break;
						case "SliderScoreYesNo":
							int headerTextSize2 = 20;
							// The yes/no row text is 20, or 10 when there are more than 6 rows.
							if (answers.Length > 6)
								headerTextSize2 = 10;
							CreateSliderYesNo(selectedSlide, answers[i], i + 1, i * step, headerTextSize2, headerTextSize);
							break;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// 슬라이더 슬라이드에 슬라이더 생성
		/// </summary>
		/// <param name="selectedSlide"></param>
		/// <param name="range"></param>
		/// <param name="left"></param>
		/// <param name="top"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <returns></returns>
		private bool CreateSlider(PowerPointSlide selectedSlide, string name, int range, int left, int top, int width, int height, int textSize)
		{
			// Every slider writes the same slide-level range tag, which getSliderDemoAnswers and
			// getSliderDemoValues read back.
			selectedSlide.Tags.Add(PROPSLIDERRANGENUM, Convert.ToString(range));

			//슬라이드에 바 그래프 생성
			int sliderSize;
			PowerPointShape sliderBack = selectedSlide.Shapes.AddShapeRectangle(left, top, width, height);
			sliderBack.Name = name + "bar";

			//슬라이드에 텍스트 생성
			PowerPointShape ppshape;
			// Computed before the mode check, so a range of zero throws here in either mode; width
			// 250 with range 5 spaces the labels 50 apart.
			sliderSize = width / range;
			int left2 = left;
			// Percent mode always draws 10 labels (10, 20, ... 100), while the other mode draws
			// one label per value from 1 to range.
			if (barValue == RendererBarValueType.Percent)
			{
				sliderSize = width / 10;
				for (int i = 0; i < 10; i++)
				{
					ppshape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(left2, top, height,height);
					ppshape.Name = name + "text" + (i + 1);
					ppshape.setText(Convert.ToString((i+1)*10), 12, false);
					ppshape.setTextAlignCenter();
					left2 = left2 + sliderSize;
				}
			}
			else
			{
				for (int i = 0; i < range; i++)
				{
					ppshape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(left2, top, height, height);
					ppshape.Name = name + "text" + (i + 1);
					ppshape.setText(Convert.ToString(i + 1), textSize-4, false);
					ppshape.setTextAlignCenter();
					left2 = left2 + sliderSize;
				}
			}
			
			//슬라이드 텍스트,그래프 그룹화
			PowerPointShape ppshape2 = null;
			// The group list must use the exact names given to the bar and the text boxes above.
			// Slot 0 is the bar, and the following slots are text1..textN.
			int textCount = (barValue == RendererBarValueType.Percent) ? 10 : range;
			object[] objs = new object[textCount + 1];
			objs[0] = sliderBack.Name;
			for (int i = 0; i < textCount; i++)
			{
				objs[i + 1] = name + "text" + (i + 1);
			}
			// The group takes the bare slider name, and showSliderScore and resetSliderSlideBasic
			// read Left and Width from it.
			ppshape2 = selectedSlide.Shapes.Group(objs);
			ppshape2.Name = name ;

			//슬라이드에 원그래프 생성, 중앙 위치
			ppshape = selectedSlide.Shapes.AddShapeOval(left + width / 2 - height / 2, top - 4, height, height);
			// The starting label is the midpoint of 1..range: range 5 shows 3.0 and range 4 shows
			// 2.5.
			float middle = (range + 1) / 2f;
			if (barValue == RendererBarValueType.Percent)
				ppshape.setText("50%",(textSize - 8), false);
			else
				ppshape.setText(middle.ToString("0.0"),(textSize - 6), false);
			ppshape.setTextAlignCenter();
			
			//슬라이드에 원그래프 색상설정
			ppshape.SetBackgroundColor(GREENCOLOR);
			ppshape.Name = name + "Cursor";
			// The cursor keeps its own Range tag, which showSliderScore uses to place it.
			ppshape.Tags.Add("Range",range.ToString());
			return true;
		}

		/// <summary>
		/// 슬라이드에 yes,no 유형 슬라이더 추가
		/// </summary>
		/// <param name="selectedSlide"></param>
		/// <param name="name"></param>
		/// <param name="gap"></param>
		/// <param name="textSize"></param>
		/// <returns></returns>
		private bool CreateSliderYesNo(PowerPointSlide selectedSlide, string name, int count, int gap, int boxSize, int textSize)
		{
			//질문내용
			PowerPointShape ppshape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(20, 200 + gap, 300, boxSize*2);
			ppshape.setText(name, textSize, true);
			ppshape.Name = ANSWERTAG + count;

			//yesno 유형
			ppshape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(340, 200 + gap, 230, boxSize*2);
			ppshape.Name = "YESNOAREA" + count;
			ppshape.setText("1=YES    2=No", textSize-6, true);

			//정답 결과수
			ppshape = selectedSlide.Shapes.AddShapeRectangle(720, 200 + gap, boxSize, boxSize);
			ppshape.Name = "yesResult" + count;
			ppshape.SetBackgroundColor(GREENCOLOR);

			// The No rectangle sits one box height plus 6 points below the Yes rectangle.
			ppshape = selectedSlide.Shapes.AddShapeRectangle(720, 200 + boxSize + 6 + gap, boxSize, boxSize);
			ppshape.Name = "noResult" + count;
			ppshape.SetBackgroundColor(REDCOLOR);
			
			//정답 색상
			ppshape = selectedSlide.Shapes.AddShapeRectangle(600, 200 + gap, boxSize, boxSize);
			ppshape.Name = "yesColor" + count;
			ppshape.SetBackgroundColor(GREENCOLOR);
			
			ppshape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(630, 200 + gap, 60, boxSize);
			ppshape.setText("100%", textSize/2, true);
			ppshape.Name = ANSWERTAG + "1-" + count;

			ppshape = selectedSlide.Shapes.AddShapeRectangle(600, 200 + boxSize + 6 + gap, boxSize, boxSize);
			ppshape.Name = "noColor" + count;
			ppshape.SetBackgroundColor(REDCOLOR);

			ppshape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(630, 200 + boxSize + 6 + gap, 60, boxSize);
			ppshape.setText("100%", textSize / 2, true);
			ppshape.Name = ANSWERTAG + "2-" + count;
			return true;
		}

		/// <summary>
		/// Slider 슬라이드의 정답정보를 리턴
		/// </summary>
		/// <param name="selectedSlide"></param>
		/// <returns></returns>
		private int getSliderDemoAnswers(PowerPointSlide selectedSlide)
		{
			try
			{
				// Returns the stored range, or -1 when reading or converting the tag throws.
				return Convert.ToInt32(selectedSlide.Tags[PROPSLIDERRANGENUM]);
			}
			catch (Exception) { return -1; }
		}

		/// <summary>
		/// Slider 슬라이드의 정답정보를 리턴
		/// </summary>
		/// <param name="selectedSlide"></param>
		/// <returns></returns>
		private string[] getSliderDemoValues(PowerPointSlide selectedSlide)
		{
			try
			{
				// Builds the labels "1".."range", so range 3 gives {"1","2","3"}; null is returned
				// for a range of zero or less, or on any exception.
				int range = Convert.ToInt32(selectedSlide.Tags[PROPSLIDERRANGENUM]);
				if (range > 0)
				{
					string[] values = new string[range];
					for (int i = 0; i < range; i++)
					{
						values[i] = Convert.ToString(i + 1);
					}
					return values;
				}
				return null;
			}
			catch (Exception) 
			{ }
			return null;
		}

		/// <summary>
		/// 슬라이더 슬라이드의 결과를 표시한다
		/// </summary>
		/// <param name="items"></param>
		/// <param name="votes"></param>
		/// <returns></returns>
		private bool showSliderVotes(string[] items, string[] votes, bool[] rights)
		{
			PowerPointSlide selectedSlide = pptMgr.GetShowSlide();
			if (selectedSlide == null)
				selectedSlide = pptMgr.GetCurrentSlide();

			if (selectedSlide == null)
				return false;

			// SliderScore and SliderScoreDemo share one handler; any other type returns false.
			if (selectedSlide.Tags[SLIDETYPETAG].Equals("SliderScore")
				|| selectedSlide.Tags[SLIDETYPETAG].Equals("SliderScoreDemo"))
			{
				return showSliderScore(selectedSlide, items, votes);
			}
			else if (selectedSlide.Tags[SLIDETYPETAG].Equals("SliderScoreYesNo"))
			{
				return showSliderScoreYesNo(selectedSlide, items, votes);
			}
			return false;
		}

		/// <summary>
		/// 아침만점 슬라이더 슬라이드의 결과를 표시한다
		/// 기본 슬라이더 슬라이드
		/// </summary>
		/// <param name="selectedSlide"></param>
		/// <param name="items"></param>
		/// <param name="votes"></param>
		/// <returns></returns>
		private bool showSliderScore(PowerPointSlide selectedSlide,string[] items, string[] votes)
		{
			int barNum = Convert.ToInt32(selectedSlide.Tags[PROPSLIDERBARNUM]);				

			PowerPointShape ppshape = null;
			// Rows up to items.Length are updated, and later rows have their answer text and
			// cursor hidden.
			for(int i = 0; i < barNum ; i++)
			{
				try
				{
					if(i < items.Length)//유효한 데이터이면 표시
					{
						//해답 내용
						if (items.Length > 0)
						{
							ppshape = selectedSlide.Shapes[ANSWERTAG + (i + 1)];	
							ppshape.setText( items[i], -1, false);
						}						

						//슬라이더 바의 사이즈 얻기
						ppshape = selectedSlide.Shapes["Slider" + (i+1)];
						float left = ppshape.Left;
						float width = ppshape.Width;
						
						//슬라이더의 범위 얻기 		
						ppshape = selectedSlide.Shapes["Slider" + (i + 1) + "Cursor"];
						int range = Convert.ToInt32(ppshape.Tags["Range"]);
						
						//백분율로 표현 옵션
						if(selectedSlide.Tags[BARVALUETYPETAG].Equals("Percent"))
						{						
							int vote = (int)(Convert.ToDecimal(votes[i]) * 100 / range);
							if (range == 0) range= 1;
							ppshape.Left = left + ((width * vote / 100f ) - ppshape.Width/2f);
							ppshape.setText(Convert.ToString(vote) + "%", -1, false);
						}
						else
						{							
							float vote = (float)Convert.ToDecimal(votes[i]);
							// Adds an offset that grows with the vote; with width 250, range 5 and
							// vote 3, the base is 250×2/5 = 100 and the offset is 250/(5×10)×3 =
							// 15, so the cursor's centre sits 115 points from the left edge.
							float middle = width / (range * (4f+2f*vote)) * vote;
							
							ppshape.Left = left + ((width * (vote - 1) / range) - ppshape.Width / 2f + middle);
							ppshape.setText(votes[i], -1, false);
						}
					}
					else //유효하지 않는 데이터이면 숨기기
					{				
						// Rows without an item hide their answer text and cursor;
						// resetSliderSlideBasic makes the group and the cursor visible again.
						ppshape = selectedSlide.Shapes[ANSWERTAG + (i + 1)];							
						ppshape.Visible = false;
						ppshape = selectedSlide.Shapes["Slider" + (i+1) + "Cursor"];		
						ppshape.Visible = false;
					}
				}
				catch (Exception) { }
			}			
			return false;
		}

		/// <summary>
		/// 슬라이더 슬라이드의 결과를 표시한다
		/// </summary>
		/// <param name="selectedSlide"></param>
		/// <param name="items"></param>
		/// <param name="votes"></param>
		/// <returns></returns>
		private bool showSliderScoreYesNo(PowerPointSlide selectedSlide, string[] items, string[] votes)
		{
			int barNum = Convert.ToInt32(selectedSlide.Tags[PROPSLIDERBARNUM]);

			PowerPointShape ppshape = null;
			for (int i = 0; i < barNum; i++)
			{
				int num = i+1;
				int cntVote1 = 0;
				int cntTotal = 0;
				try
				{
					// Votes come in pairs per row: votes[2i] counts answer 1 and votes[2i+1]
					// counts answer 2, and percent is the share of the second count, truncated; 3
					// and 1 give 25, while a total of 0 throws and the catch leaves the row as it
					// was.
					cntTotal = Convert.ToInt32(votes[i*2]) + Convert.ToInt32(votes[i*2+1]);
					cntVote1 = Convert.ToInt32(votes[i*2+1]);
					int percent = cntVote1*100 / cntTotal;
					
					ppshape = selectedSlide.Shapes[ANSWERTAG + num];
					ppshape.setText( items[i], -1, true);
							
					ppshape = selectedSlide.Shapes["YESNOAREA" + num];
					float width = ppshape.Width;
					float left = ppshape.Left;
					float height = ppshape.Height;
					float top = ppshape.Top;
					
					// The Yes rectangle covers the whole answer area, and the No rectangle, added
					// after it, covers the right-hand percent of the same area.
					ppshape = selectedSlide.Shapes["yesResult" + num];
					ppshape.Top = top;
					ppshape.Left = left;
					ppshape.Height = height;
					ppshape.Width = width;

					ppshape = selectedSlide.Shapes["noResult" + num];
					ppshape.Top = top;
					ppshape.Left = left + width - (width * percent / 100f);
					ppshape.Height = height;
					ppshape.Width = width * percent / 100f;

					// The first label shows the rest, so 25% for answer 2 shows 75% for answer 1.
					ppshape = selectedSlide.Shapes[ANSWERTAG + "1-" + num];
					ppshape.setText((100-percent) + "%", -1, true);

					ppshape = selectedSlide.Shapes[ANSWERTAG + "2-" + num];
					ppshape.setText(percent + "%", -1, true);
						
				}
				catch (Exception) { }
			}
			return true;
		}


		/// <summary>
		/// 슬라이더 슬라이드의 동작을 초기화한다
		/// </summary>
		/// <param name="selectedSlide"></param>
		/// <returns></returns>
		private bool resetSliderSlide(PowerPointSlide selectedSlide)
		{
			// Only SliderScore and SliderScoreYesNo are handled here; SliderScoreDemo and other
			// types return false.
			if (selectedSlide.Tags[SLIDETYPETAG].Equals("SliderScore"))
			{
				return resetSliderSlideBasic(selectedSlide);
			}
			else if (selectedSlide.Tags[SLIDETYPETAG].Equals("SliderScoreYesNo"))
			{
				return resetSliderSlideYesNo(selectedSlide);
			}
			return false;
		}

		/// <summary>
		/// 슬라이더 슬라이드의 동작을 초기화한다
		/// </summary>
		/// <param name="selectedSlide"></param>
		/// <returns></returns>
		private bool resetSliderSlideBasic(PowerPointSlide selectedSlide)
		{			
			int barNum = Convert.ToInt32(selectedSlide.Tags[PROPSLIDERBARNUM]);

			PowerPointShape ppshape = null;
			for (int i = 0; i < barNum; i++)
			{
				try
				{
					//슬라이더 바의 사이즈 얻기
					ppshape = selectedSlide.Shapes["Slider" + (i+1)];
					float left = ppshape.Left;
					float width = ppshape.Width;
					ppshape.Visible = true;
						
					//슬라이더의 범위 얻기 		
					ppshape = selectedSlide.Shapes["Slider" + (i+1) + "Cursor"];
					int range = Convert.ToInt32(ppshape.Tags["Range"]);

					// The cursor returns to the middle of the slider group with the text "0.0",
					// and any hidden cursor or group is made visible.
					ppshape.Left = left + (width / 2f - ppshape.Width / 2);
					ppshape.setText("0.0", -1, false);
					ppshape.Visible = true;
				}
				catch (Exception) { }
			}
			return true;
		}

		/// <summary>
		/// 슬라이더 슬라이드의 동작을 초기화한다
		/// </summary>
		/// <param name="selectedSlide"></param>
		/// <returns></returns>
		private bool resetSliderSlideYesNo(PowerPointSlide selectedSlide)
		{
			int barNum = Convert.ToInt32(selectedSlide.Tags[PROPSLIDERBARNUM]);

			PowerPointShape ppshape = null;
			for (int count = 0; count < barNum; count++)
			{
				int num = count + 1;
				try
				{
					ppshape = selectedSlide.Shapes[ANSWERTAG + "1-" + num];
					ppshape.setText( "100%", -1, true);

					ppshape = selectedSlide.Shapes[ANSWERTAG + "2-" + num];
					ppshape.setText("100%", -1, true);

					ppshape = selectedSlide.Shapes["yesResult" + num];
					// The result rectangles move back to x=720, their creation position; their
					// width and height stay as the last show left them.
					ppshape.Left = 720;

					ppshape = selectedSlide.Shapes["noResult" + num];
					ppshape.Left = 720;
				}
				catch (Exception) { }
			}
			return true;
		}

		/// <summary>
		/// SMS질문과 일반 객관식 질문의 차이점
		/// 보기수가 정답,오답이 고정된다
		/// </summary>
		/// <param name="code"></param>
		/// <param name="quest"></param>
		/// <param name="answers"></param>
		/// <returns></returns>
		private bool createSlideSMS(string code, string quest, string[] answers, string template)
		{
			PowerPointSlide selectedSlide = insertSlide(template);
			if (selectedSlide == null)
				return false;

			bool ppt = false;
			// Only the SMSSlide1 code builds content; any other code leaves the inserted slide and
			// returns false.
			switch (code)
			{
			case "SMSSlide1":
				ppt = createSlideSMS1(code, selectedSlide, quest, answers);
				break;
			}
			return ppt;
		}

		/// <summary>
		/// SMS질문의 차이점
		/// 보기수가 정답,오답이 고정된다
		/// </summary>
		/// <param name="selectedSlide"></param>
		/// <param name="quest"></param>
		/// <param name="answers"></param>
		/// <returns></returns>
		private bool createSlideSMS1(string code, PowerPointSlide selectedSlide, string quest, string[] answers)
		{
			if (selectedSlide == null)
				return false;

			addQuestion(selectedSlide, quest);
			
			//정답/오답 보기 분류
			string[] answers2 = new string[2];
			// SMS slides always have exactly two choices, correct and incorrect, whatever answers
			// are passed in.
			answers2[0] = "Correct";
			answers2[1] = "Incorrect";

			bool ppt = createAnswerShapes(selectedSlide, answers2, false);			
			// The bars are added only when the answer shapes were created successfully.
			if (ppt)
				addRightHorizontalBars(selectedSlide, code, answers2, null);
			
			PowerPointShape ppshape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(100, 100, 450, 50);
			string msg = "Correct Answer : ## ";
			ppshape.setText(msg, 36, true);
			ppshape.Tags.Add("OldText", msg);
			// showSlideSMS and resetSlideSMS find this text box by its name; its first text is
			// also kept in an "OldText" tag.
			ppshape.Name = "SMSRightAnswer";
			return ppt;
		}

		/// <summary>
		/// 파워포인트용 SMS 전용 슬라이드 - 서버의 투표 데이터를 받는다
		/// </summary>
		/// <param name="selectedSlide"></param>
		/// <param name="voteNumber"></param>
		/// <param name="numberOfVoter"></param>
		/// <returns></returns>
		private bool showSlideSMS(PowerPointSlide selectedSlide, int voteNumber, int numberOfVoter)
		{
			int cntVote1 = voteNumber;
			// Votes not counted as correct count as incorrect; 7 correct out of 10 gives bars of 7
			// and 3, with a maximum of 7 and a total of 10.
			int cntVote2 = numberOfVoter-voteNumber;
			int max = Math.Max(cntVote1,cntVote2);
			updateSlideBar(selectedSlide, null, 1, cntVote1, numberOfVoter, max);
			updateSlideBar(selectedSlide, null, 2, cntVote2, numberOfVoter, max);

			try
			{
				PowerPointShape right = selectedSlide.Shapes["SMSRightAnswer"];
				// The correct-answer text comes from a renderer property, and any failure while
				// updating it is ignored.
				string rightanswer = getProperty(RendererProperty.SMSCorrectAnswer);
				right.UpdateSpecialText(rightanswer);
			}
			catch (Exception) { }

			return true;
		}

		/// <summary>
		/// 파워포인트용 SMS 전용 슬라이드
		/// </summary>
		/// <param name="selectedSlide"></param>
		/// <returns></returns>
		private bool resetSlideSMS(PowerPointSlide selectedSlide)
		{
			//내용 초기화, 2개분만 기본상태로
			resetBar(selectedSlide, null, 1, 2);
			// Both bars are reset with a total of 2, and null is passed to clear the special text
			// of the correct answer.
			resetBar(selectedSlide, null, 2, 2);

			//정답 표시 초기화
			try
			{
				PowerPointShape right = selectedSlide.Shapes["SMSRightAnswer"];
				right.UpdateSpecialText(null);
			}
			catch (Exception) { }
			return true;
		}

		/// <summary>
		/// 현재 슬라이드의 종류를 확인한다
		/// </summary>
		/// <returns></returns>
		public string getSlideCode()
		{
			// The same slideshow-then-current slide choice as the show methods, with trace output
			// for each step.
			PowerPointSlide selectedSlide = pptMgr.GetShowSlide();
			System.Diagnostics.Trace.WriteLine("pptMgr.GetShowSlide " + selectedSlide);
			if (selectedSlide == null)
				selectedSlide = pptMgr.GetCurrentSlide();
			System.Diagnostics.Trace.WriteLine("pptMgr.GetCurrentSlide() " + selectedSlide);
			if(selectedSlide == null)
				return "";

			System.Diagnostics.Trace.WriteLine("Name " + selectedSlide.Name);
			// Returns "" when there is no slide or reading the type tag throws.
			try
			{
				return selectedSlide.Tags[SLIDETYPETAG];
			}
			catch
			{ }
			return "";
		}
	}

}
