/*
 * Builds an HTML report of a near repeat analysis as an ordered list of text fragments in the
 * public output list, which the caller is left to join and write out. sourceCodeNearRepeat appends
 * the head and styles and the title block, then calls InterpretResults to add the plain-language
 * summary. It then adds four band tables (odds ratios, p-values, observed counts and Knox
 * medians), followed by the parameters, file names and run time. All input arrays are indexed
 * [time band, space band]; index 0 is the same day or same location, and the last index is the
 * open-ended "more than" band. Neither method clears output, so every call on the same instance
 * adds to the fragments already there.
 */
using System;
using System.Collections;

namespace NearRepeats
{
	///<summary>
	///Class nsCreateHTML.
	///This class creates the html file for the main application.
	///</summary>
	public class NsCreateHTML
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NsCreateHTML"/> class.
		/// </summary>
		public NsCreateHTML()
		{
		}

		/// <summary>
		/// The output of this class.
		/// </summary>
		public ArrayList output = new ArrayList();

        /// <summary>
        /// Interprets the results.
        /// </summary>
        /// <param name="arrStats">The p-value array of odds ratios.</param>
        /// <param name="arrOdds">The values of the odds ratios.</param>
        /// <param name="p">The parameters object from the rest of the program.</param>
        /// <param name="intDistanceUnits">The type of units used by the spatial band width.</param>
        public void InterpretResults(float[,] arrStats, float[,] arrOdds, nsParameters.nsParameters p, int intDistanceUnits)
		{
			// A cell counts as elevated only when its p-value is at most 0.05 and its odds ratio
			// is at least 1.2; every scan in this method uses both thresholds together.
			float ODDS_THRESHOLD=1.2F;		// Reads across p-value table
			float SIG_THRESHOLD=0.05F;
			// Holds one counter per spatial band, with index 0 being the same location. Each
			// counter is the length of the unbroken run of elevated time bands that starts at the
			// same day.
			int [] arrDaysAffected = new int[p.numberOfBands+2];
			int intThisDay=0;

            // Count up how many times in a row the stat was below significance 0.05 and odds above 1.2
            // for each spatial band
			for(int j=0; j<p.numberOfBands+2; j++) 
			{
				// Each run starts at time band 0, so a band whose same-day cell is not elevated
				// keeps a count of 0, even when later time bands are elevated. For example, a
				// column that is elevated in bands 0, 1 and 2 but not in band 3 gets a count of 3.
				float v = arrStats[intThisDay,j];
				float o = arrOdds[intThisDay,j];
				while ((v <= SIG_THRESHOLD) && (o >= ODDS_THRESHOLD)) 
				{
					arrDaysAffected[j]+=1;
					intThisDay++;
					// The break comes before index numberOfTimebands+1 is read, so the "more than"
					// time column never extends a run; the largest possible count is
					// numberOfTimebands+1.
					if (intThisDay > p.numberOfTimebands) break;
					v = arrStats[intThisDay,j];
					o = arrOdds[intThisDay,j];
				} 
				// Resets the time index so the next spatial band starts again at the same day.
				intThisDay=0;
			}

            // Check to see if there is indeed and overrepresentation (is there any sig at all?)
			bool blnCrimeAffected = false;
			// Starts at 1, so the same-location band does not decide the near repeat verdict; that
			// band is reported on its own further down through arrDaysAffected[0].
			for (int q=1; q<p.numberOfBands+2; q++) 
			{
				if (arrDaysAffected[q] > 0) 
				{
					blnCrimeAffected = true;
				}
			}
			string strSummary;

			
			int tempInt;
            // If crime affected is false (i.e. no results)
			if (!blnCrimeAffected) 
			{
				// The summary texts are HTML fragments that land inside the paragraph
				// sourceCodeNearRepeat opens after the Summary heading.
				strSummary = @"No indication of near repeat victimization over-representation found.<br>
						This means that near repeats do not appear to cluster in
						a statistical and meaningful way after a prior event. </p>";
            }
            // Else there are results, lets produce a summary
			else 
			{
				strSummary = @"A significant and meaningful <b>near repeat</b> victimization pattern found!<br>
						<p>After an incident, there is evidence of an over-representation
						of events in the local area for a certain amount of time. 
                        There may be crime prevention value in addressing this pattern. </p>
                        ";
                // Explain results
                bool bandReported = false;
				// Lists elevated bands in order of distance. After the first band is reported, the
				// first band with a zero count ends the loop, so only the first contiguous stretch
				// is described. For counts [_,0,3,2,0,1], bands 2 and 3 are listed and band 5 is
				// not.
				for (int k=1; k<p.numberOfBands+2; k++) 
				{
                    // if this row is greater than 0 (i.e there was something in it)
					if (arrDaysAffected[k] > 0) 
					{
						// Band k covers more than bandwidth*(k-1) up to bandwidth*k; for example,
						// a bandwidth of 100 with k=2 gives "From >100 to 200".
						tempInt = Convert.ToInt32(p.bandwidth * (k-1));
						strSummary = strSummary + "From >" + tempInt.ToString() + " to ";

						tempInt = Convert.ToInt32(p.bandwidth * k);
						// Unit code 1 is feet and 2 is meters; any other code falls back to
						// generic spatial units.
						switch (intDistanceUnits) 
						{
							case 1:
                                strSummary = strSummary + tempInt.ToString() + " feet of an initial incident, near repeats are overrepresented ";
								break;
							case 2:
                                strSummary = strSummary + tempInt.ToString() + " meters of an initial incident, near repeats are overrepresented ";
								break;
							default:
                                strSummary = strSummary + tempInt.ToString() + " spatial units of an initial incident, near repeats are overrepresented ";
								break;
						}

						// A run of n covers time bands 0 to n-1, and band n-1 ends at
						// timebandwidth*(n-1) days. With a timebandwidth of 7, a count of 3 reads
						// "up to 14 days", while a count of 1 gives 0, which reads "on the same
						// day".
						tempInt = Convert.ToInt32(p.timebandwidth * (arrDaysAffected[k]-1));
						if (tempInt == 0) 
						{
							strSummary += "on the same day. <br>";
						}
						else 
						{
							strSummary = strSummary + "for up to " + tempInt.ToString() + " days. <br>";
						}
						bandReported = true;
					}
                    else if (bandReported == true)
                    { // lets get out of here as quickly as possible once we start
                        // finding data
                        break;
                    }
				}	
				strSummary += "</p>";
			}
			output.Add(strSummary);
			// Most overpresented bin?
			int locX=0;		// Quasi x lookup variable
			int locY=0;		// Quasi y lookup variable
			// Starting at 0 means the first elevated cell found, whose odds are at least 1.2,
			// always replaces it.
			float oddsMax=0;	// Variable to record highest odds ratio
			bool passedSuprathreshold = false;
		
			// knock through pval array looking for most extreme odds
			for (int i=1; i<p.numberOfBands+2; i++) 
			{
				// A band is searched only if its same-day cell is elevated, which is the same test
				// that made arrDaysAffected non-zero. So whenever blnCrimeAffected is true, at
				// least one cell is found and oddsMax is at least 1.2.
				if ((arrStats[0,i] <= SIG_THRESHOLD) && (arrOdds[0,i] >= ODDS_THRESHOLD)) 
				{
					passedSuprathreshold=true;
					// Walks the time bands from the same day and stops at the first cell that is
					// not elevated; unlike the run count above, this walk can reach the last "more
					// than" column.
					for (int j=0; j<(p.numberOfTimebands + 2); j++) 
					{
						if ((arrStats[j,i] <= SIG_THRESHOLD) && (arrOdds[j,i] >= ODDS_THRESHOLD)) 
						{
							if (arrOdds[j,i] > oddsMax) 
							{
								locX=j;
								locY=i;
								oddsMax=arrOdds[j,i];
							}
						}
						else
						{
							// Stopping here keeps the search to the unbroken stretch that starts
							// at the same day, matching the run that was reported.
							break;
						}
					}
				}
                else if (passedSuprathreshold == true)
                { // lets get out of here as quickly as possible once we start
                    // finding data
                    break;
                }
			}

			// Only written when a near repeat pattern was found, since otherwise locX, locY and
			// oddsMax still hold their starting values.
			if (blnCrimeAffected) 
			{
				strSummary = "How big is the difference? In the immediate space-time vicinity to a source event, the most " +
					"over-represented space-time range that is significant is from ";
				// A lower bound of 0 (locY of 1) is worded as "around the location". For example,
				// with a bandwidth of 100 and locY 1 the text reads "around the location to 100
				// feet".
				tempInt = Convert.ToInt32(p.bandwidth * (locY-1));
				if (tempInt == 0) 
				{
					strSummary += "around the location";
				}
				else 
				{
					strSummary += ">"+tempInt.ToString();
				}
				tempInt = Convert.ToInt32(p.bandwidth*locY);
				switch (intDistanceUnits) 
				{
					case 1:
						strSummary += " to "+tempInt.ToString()+" feet and ";
						break;
					case 2:
						strSummary += " to "+tempInt.ToString()+" meters and ";
						break;
					default:
						strSummary += " to "+tempInt.ToString()+" spatial units and ";
						break;
				}
				// locX is a time band index. Band 0 is the same day; band i covers
				// >timebandwidth*(i-1) to timebandwidth*i days, as in the table headers.
				tempInt = Convert.ToInt32(p.timebandwidth*(locX-1));
				// A locX of 0 is the same day; otherwise the range is one timebandwidth wide, so a
				// timebandwidth of 7 with locX 2 gives ">7 to 14 days".
				if (locX == 0) 
				{
					strSummary += "on the same day as the initial incident. The chance of another incident is about ";
				}
				else 
				{
					strSummary += "from >"+tempInt.ToString()+" to ";
					tempInt+=Convert.ToInt16(p.timebandwidth);
					strSummary += tempInt.ToString()+" days after an initial incident. The chance of another incident is about ";
				}
				
				tempInt = Convert.ToInt32(oddsMax);
				// Turns the odds ratio into a percent excess over no pattern, so an odds ratio of
				// 1.45 becomes 45; the "#" format then shows it as a whole number.
				oddsMax = oddsMax * 100 - 100;
                strSummary += "<b> " + oddsMax.ToString("#") + " percent </b> greater than if there were no discernible pattern. </p>";

                output.Add(strSummary);
			}
			// Closes the near repeat part of the summary, whether or not a pattern was found.
			output.Add("</p>");
			// Repeat victim results
			// If crime affected is false (i.e. no results)
			if (arrDaysAffected[0] == 0) 
			{
				strSummary = @"No indication of repeat victimization over-representation found.<br>
						This means that repeat victimization does not appear to cluster in
						a statistical and influential way immediately after a prior event. </p>";
			}
			else
			{
				strSummary = @"A significant and meaningful <b>repeat</b> victimization pattern found. 
						After an incident, there is evidence of an over-representation
						of events at the same place";
				// Uses the same formula as the near repeat text: a count of 1 means the same day
				// only, and a count of 3 with a timebandwidth of 7 means up to 14 days.
				tempInt = Convert.ToInt32(p.timebandwidth * (arrDaysAffected[0]-1));
				if (tempInt == 0) 
				{
					strSummary += " on the same day as an initial incident. ";
				}
				else 
				{
					strSummary = strSummary + " up to "+tempInt.ToString()+" days after an initial incident. ";
				}
			}
			
			output.Add(strSummary);
			// Runs only when the same-location run is non-zero, so the same-day cell of column 0
			// is elevated and the loop below runs at least once.
			if (arrDaysAffected[0] > 0)
			{
				locX=0;		// Quasi x lookup variable
				locY=0;		// Quasi y lookup variable
				oddsMax=0;	// Variable to record highest odds ratio
			
				// knock through pval array looking for most extreme odds value
				int intCnt = 0;
				// Walks column 0 from the same day while cells stay elevated, stopping after index
				// numberOfTimebands as the run count does; locY therefore stays 0.
				while (arrStats[intCnt,0] <= SIG_THRESHOLD && arrOdds[intCnt,0] >= ODDS_THRESHOLD) 
				{
					if (arrOdds[intCnt,0] > oddsMax) 
					{
						locX=intCnt;
						locY=0;
						oddsMax=arrOdds[intCnt,0];
					}
					intCnt++;
					if (intCnt > p.numberOfTimebands) break;
				}

				strSummary = @"The most over-represented repeat victimization range that is significant is ";
                // Here locX is a time band index with the same meaning as in the near repeat text
                // above.
                tempInt = Convert.ToInt32(p.timebandwidth * (locX-1));
				if (locX == 0) 
				{
					strSummary += "the same day. The chance of another incident is about ";
				}
				else 
				{
					strSummary += "from >";
					strSummary=strSummary+tempInt.ToString()+" to ";
					tempInt+=Convert.ToInt32(p.timebandwidth);
					strSummary=strSummary+tempInt.ToString()+" days from an initial incident. The chance of another incident is about ";
				}
				
				tempInt = Convert.ToInt32(oddsMax);
                // For example, an odds ratio of 2.3 becomes 130, which the "0" format shows as a
                // whole number.
                oddsMax = oddsMax * 100 - 100;
				strSummary += "<b> " + oddsMax.ToString("0") + " percent </b> greater than if there were no repeat victimization pattern. </p>";
				output.Add(strSummary);
			}
		}

        ///<summary>
        ///Function sourceCodeNearRepeat
        ///sets up the main html file.
        ///</summary>
        ///<param name="inputData">The data loaded by the application.</param> 
        ///<param name="parameters">The parameters object from the rest of the application.</param>
        ///<param name="pValueResults">The array of returned p values.</param> 
        ///<param name="oddsRatioValues">The resulting odds ratios.</param>
        ///<param name="intDistanceUnits">The type of units used by the spatial band width.</param>
        /// <param name="observedTable">The table of observed frequencies.</param>
        /// <param name="knoxMedian">The Knox ratio array.</param>
        public void sourceCodeNearRepeat(nsLoadData.nsLoadData inputData, nsParameters.nsParameters parameters, 
										 float[,] pValueResults, float[,] oddsRatioValues,int intDistanceUnits, 
                                         int [,] observedTable, float[,] knoxMedian)
        {
            // Each Add appends one fragment, and the page is those fragments in the order they
            // were added, so the order of the Add calls is the order of the document.
            string strTemp01 = @"
			<html>
			<head>
			<title>";
			output.Add(strTemp01);

			// The page title and the heading both take the program name from mainForm.progname.
			strTemp01=mainForm.progname;
			strTemp01+=" summary</title>";
			output.Add(strTemp01);
			strTemp01=@"
			<meta http-equiv=""Content-Type"" content=""text/html; charset=iso-8859-1"">
            <meta Content-Disposition: attachment; filename=quot.pdf;>
			<style type=""text/css"">
			<!--
			body,td,th {
				font-family: Verdana, Arial, Helvetica, sans-serif;
				font-size: 10pt;
				color: #000000;}
			a:link {	color: #0000FF;}
			h1 {	font-size: 16pt;	color: #000000;}
			h2 {	font-size: 14pt;	color: #FFFFFF;	background-color: #006699;}
			h3 {	font-size: 12pt;	color: #000066;}";output.Add(strTemp01);
			
			
			// With 19 iterations, the significant class is given the same bright red as the
			// perfect class; with any other count, significant is a darker red.
			if (parameters.iterations == 19) 
			{
				strTemp01 =@"
				.perfect {color: #FF0000;font-weight: 900}
				.significant {color: #FF0000;font-weight: 900}";

			}
			else 
			{
				strTemp01 =@"
				.perfect {color: #FF0000;font-weight: 900}
				.significant {color: #9c0000;font-weight: bolder}";
			}
			output.Add(strTemp01);
			strTemp01=@"
			.notsign {color: #666666}
			.signback {color: #FF0000;bgcolor: #C2EBFF} 
			-->
			</style>
			</head>
			";
			output.Add(strTemp01);
            
			// Opens the body with a right-aligned name and version block, then the Summary
			// heading, and leaves a paragraph open for the summary text.
			strTemp01=@"
			<body>
			<p><h1 align=""right""><strong>";
			strTemp01+=mainForm.progname;
			strTemp01+=@"</strong></p></h1>
			<p align=""right""><strong> Version";
			strTemp01=strTemp01+mainForm.version.ToString()+@" </strong></p>
			<h2><strong>Summary</strong></h2>
			<p>";
			output.Add(strTemp01);
			// Must run at this point, because InterpretResults adds its summary paragraphs
			// straight to output; they land after the Summary heading and before the statistics
			// tables.
			InterpretResults(pValueResults,oddsRatioValues,parameters,intDistanceUnits);

			// The legend text depends on the iteration count; 19 and 99 each have their own
			// wording, and every other count uses the p=0.001 wording.
			if (parameters.iterations == 19)
			{
				strTemp01=@"<p>&nbsp;</p>
				<h2>Statistics </h2>
				<p>The following tables provide detailed findings. <br>
				<span class=""perfect"">This color</span> indicates that the statistical probability is at the best possible level for your chosen number of iterations.<br>
				As you chose 20 iterations, it indicates that the statistical probability is at  p=0.05. </p>
				</p>";
				
				output.Add(strTemp01);
			}
			else if (parameters.iterations == 99)
			{
				strTemp01=@"<p>&nbsp;</p>
				<h2>Statisticss </h2>
				<p>The following tables provide detailed findings. <br>
				<span class=""perfect"">This color</span> indicates that the statistical probability is at the best possible level for your chosen number of iterations (p=0.01).<br>
				<span class=""significant"">This color</span> indicates that the statistical probability is at least p=0.05 or better. </p>
				</p>";
				output.Add(strTemp01);
			}
			else
			{
				strTemp01=@"<p>&nbsp;</p>
				<h2>Statistics </h2>
				<p>The following tables provide detailed findings. <br>
				<span class=""perfect"">This color</span> indicates that the statistical probability is at the best possible level for your chosen number of iterations (p=0.001).<br>
				<span class=""significant"">This color</span> indicates that the statistical probability is at least p=0.05 or better. </p>
				</p>";
				output.Add(strTemp01);
			}

       
			// Let's make a little iteration counter
			float iterationCount=1F/(parameters.iterations+1F);
			// The smallest p-value reachable with n iterations is 1/(n+1): 19 gives 0.05, 99 gives
			// 0.01 and 999 gives 0.001. After rounding to three decimals, the cells below compare
			// p against this value with exact equality.
			iterationCount = (float)Math.Round(iterationCount,3);

			
			// These hold band bounds as doubles, in days for time bands and in spatial units for
			// distance bands.
			double intFrom;
			double intTo;
			string strTemp02="";
            // Create output table 1: 
            strTemp01 = @"
			<h3>Observed over mean expected frequencies table </h3>
			<table border=""1"" align=""center"" cellpadding=""2"" 
			cellspacing=""0"" bordercolor=""#999999"" bgcolor=""#FFFFFF"">";
			output.Add(strTemp01);
			strTemp01 = @"<tr>";
			output.Add(strTemp01);
			strTemp01 += @"
				<th scope=""col""><div align=""center""></div></th>";
			output.Add(strTemp01);
			// define band headers
			for(int i=0;i<parameters.numberOfTimebands+2;i++)
			 {   
				// Time headers: with a timebandwidth of 7 and 3 time bands, the columns are Same
				// day, >0 to 7 days, >7 to 14 days, >14 to 21 days and >21 days. With a
				// timebandwidth of 1 the middle columns read "Day i" and column 1 becomes "Next
				// day".
				strTemp01=@"
					<th scope=""col""><div align=""center"">";
				intFrom = parameters.timebandwidth * (i-1);
				intTo = (parameters.timebandwidth * i);
				if (parameters.timebandwidth > 1) 
				{
					strTemp02=">"+intFrom.ToString();
					strTemp02=strTemp02+" to "+intTo.ToString()+" days";
				}
				else 
				{
					strTemp02="Day "+intTo.ToString();
				}
				// The last column is open-ended, and its lower bound is the upper bound of the
				// column before it.
				if (i==parameters.numberOfTimebands+1) 
				{
					intTo = (parameters.timebandwidth * (i-1));
					strTemp02=">"+intTo.ToString()+" days";
				}
				if (i==0) strTemp02="Same day";
				if ((parameters.timebandwidth == 1) && (i == 1)) strTemp02="Next day";
				strTemp01=strTemp01+strTemp02+@"</div></th>";
				output.Add(strTemp01);
			} 

			// define space band headers
			for(int j=0;j<parameters.numberOfBands+2;j++)
			{   
				// The first spatial band (same location) is shaded light blue in both the header
				// cell and the value cells, here and in the significance table.
				strTemp01 = @"<tr>";
				output.Add(strTemp01);
				if (j==0) 
				{
					strTemp01+=@"
					<th scope=""row"" bgcolor=""#CCeeFF""><div align=""center"">";
				}
				else 
				{
					strTemp01+=@"
					<th scope=""row""><div align=""center"">";
				}

				// Row labels: with a bandwidth of 100 and 3 bands, the rows are Same location, >0
				// to 100, >100 to 200, >200 to 300 and More than 300. A unit word is added only
				// for unit codes 1 and 2.
				if (j==0) strTemp02="Same location";
				if (j>0) 
				{
					intFrom = (parameters.bandwidth * (j-1));
					intTo = (parameters.bandwidth * j);
					strTemp02=">"+intFrom.ToString();
					strTemp02=strTemp02+" to "+intTo.ToString();
					if (intDistanceUnits == 1 ) strTemp02+=" feet";
					if (intDistanceUnits == 2 ) strTemp02+=" meters";
				}
				if (j==parameters.numberOfBands+1) 
				{
					intTo = parameters.bandwidth * (j-1);
					strTemp02="More than "+intTo.ToString();
					if (intDistanceUnits == 1 ) strTemp02+=" feet";
					if (intDistanceUnits == 2 ) strTemp02+=" meters";
				}
				strTemp01+=strTemp02;
				strTemp01+=@"</div></th>";
				output.Add(strTemp01);

				// fill in the table values
				for (int k=0;k<parameters.numberOfTimebands+2;k++) 
				{
					if (j==0) 
					{
						strTemp01=@"
							<td bgcolor=""#CCeeFF"" scope=""row""><div align=""center"" ";
					}
					else 
					{
						strTemp01=@"
							<td scope=""row""><div align=""center"" ";
					}
						// Because the arrays are indexed [time, space], k picks the column and j
						// the row. A cell is significant when p is at most 0.05 and above
						// iterationCount, perfect when p equals it exactly, and notsign when p is
						// above 0.05. With 19 iterations iterationCount is 0.05, so a p of 0.05 is
						// perfect and never significant.
						float p = pValueResults[k,j];
						if ((p <= 0.05) && (p > iterationCount)) 
						{
							strTemp01+=@" class=""significant"">";
						}
						else if (p == iterationCount) 
						{
							strTemp01+=@" class=""perfect"">";
						}
						else if (p > 0.05) 
						{
							strTemp01+=@" class=""notsign"">";
						}

					// Odds ratios are shown to two decimal places.
					strTemp02 = oddsRatioValues[k, j].ToString("0.00");
					if (strTemp02 == "") strTemp02="-";
					strTemp01=strTemp01+strTemp02+@"</div></th>";
					output.Add(strTemp01);

				}

				output.Add("</tr>");
			} 


			strTemp01="</table><p>";
			output.Add(strTemp01);

			// Table 2 has the same layout and colouring as table 1, but shows the p-values
			// themselves.
			strTemp01=@"
			<h3>Statistical significance table </h3>
			<table border=""1"" align=""center"" cellpadding=""2"" 
			cellspacing=""0"" bordercolor=""#999999"" bgcolor=""#FFFFFF"">";
			output.Add(strTemp01);
			strTemp01 = @"<tr>";
			output.Add(strTemp01);
			strTemp01 += @"
				<th scope=""col""><div align=""center""></div></th>";
			output.Add(strTemp01);
			// define band headers
			for(int l=0;l<parameters.numberOfTimebands+2;l++)
			{   
				strTemp01=@"
					<th scope=""col""><div align=""center"">";
				intFrom = parameters.timebandwidth * (l-1);
				intTo = (parameters.timebandwidth * l);
				if (parameters.timebandwidth > 1) 
				{
					strTemp02=">"+intFrom.ToString();
					strTemp02=strTemp02+" to "+intTo.ToString()+" days";
				}
				else 
				{
					strTemp02="Day "+intTo.ToString();
				}
				if (l==parameters.numberOfTimebands+1) 
				{
					intTo = (parameters.timebandwidth * (l-1));
					strTemp02=">"+intTo.ToString()+" days";
				}
				if (l==0) strTemp02="Same day";
				if ((parameters.timebandwidth == 1) && (l == 1)) strTemp02="Next day";
				strTemp01=strTemp01+strTemp02+@"</div></th>";
				output.Add(strTemp01);
			} 

			// define space band headers
			for(int m=0;m<parameters.numberOfBands+2;m++)
			{   
				strTemp01 = @"<tr>";
				output.Add(strTemp01);
				if (m==0) 
				{
					strTemp01+=@"
					<th scope=""row"" bgcolor=""#CCeeFF""><div align=""center"">";
				}
				else 
				{
					strTemp01+=@"
					<th scope=""row""><div align=""center"">";
				}

				if (m==0) strTemp02="Same location";
				if (m>0) 
				{
					intFrom = (parameters.bandwidth * (m-1));
					intTo = (parameters.bandwidth * m);
					strTemp02=">"+intFrom.ToString();
					strTemp02=strTemp02+" to "+intTo.ToString();
					if (intDistanceUnits == 1 ) strTemp02+=" feet";
					if (intDistanceUnits == 2 ) strTemp02+=" meters";
				}
				if (m==parameters.numberOfBands+1) 
				{
					intTo = parameters.bandwidth * (m-1);
					strTemp02="More than "+intTo.ToString();
					if (intDistanceUnits == 1 ) strTemp02+=" feet";
					if (intDistanceUnits == 2 ) strTemp02+=" meters";
				}
				strTemp01+=strTemp02;
				strTemp01+=@"</div></th>";
				output.Add(strTemp01);

				// fill in the table values
				for (int n=0;n<parameters.numberOfTimebands+2;n++) 
				{
					if (m==0) 
					{
						strTemp01=@"
							<td bgcolor=""#CCeeFF"" scope=""row""><div align=""center"" ";
					}
					else 
					{
						strTemp01=@"
							<td scope=""row""><div align=""center"" ";
					}
					float p = pValueResults[n,m];
					if ((p <= 0.05) && (p > iterationCount)) 
					{
						strTemp01+=@" class=""significant"">";
					}
					else if (p == iterationCount) 
					{
						strTemp01+=@" class=""perfect"">";
					}
					else if (p > 0.05) 
					{
						strTemp01+=@" class=""notsign"">";
					}

					// p-values get three decimals by default, which the 0.001 level under 999
					// iterations needs, and two decimals for 19 or 99 iterations, whose best
					// levels are 0.05 and 0.01.
					strTemp02 = p.ToString("0.000");	
					if (parameters.iterations == 19) 
					{
						strTemp02 = p.ToString("0.00");	
					}
					if (parameters.iterations == 99) 
					{
						strTemp02 = p.ToString("0.00");	
					}
					strTemp01=strTemp01+strTemp02+@"</div></th>";
					output.Add(strTemp01);
				}
				output.Add("</tr>");
			} 

			strTemp01="</table><p>";
			output.Add(strTemp01);

			
			// Echoes the run parameters; the band counts shown are the ones the user asked for,
			// without the two added bands.
			strTemp01=@"
			<h3>Parameters used</h3><p>
			Iterations requested: ";
			output.Add(strTemp01);
			strTemp01=parameters.iterations.ToString()+"<br>";
			strTemp01=strTemp01+"Spatial bandwidth: "+parameters.bandwidth.ToString()+"<br>";
			strTemp01=strTemp01+"Number of spatial bands: "+parameters.numberOfBands.ToString()+"<br>";
			strTemp01=strTemp01+"Temporal bandwidth: "+parameters.timebandwidth.ToString()+"<br>";
			strTemp01=strTemp01+"Number of temporal bands: "+parameters.numberOfTimebands.ToString()+"</p>";
			output.Add(strTemp01);
			// The two added bands are the same day/location band at index 0 and the "more than"
			// band at the last index, which is why every table loops to count+2.
			strTemp01=@"<p>Note that two temporal and spatial bands are added to the user request automatically.
						These are included to provide for the 'More than' fields, and for same location/day events.     </p>
                    <p>If you see NaN, this means 'Not a Number'. It is usually caused by an absense of event pairs 
                        in the observed frequency table. You can confirm that below.     </p>
					<h2 >Additional analysis details</h2>
					<h3 >Source and output files</h3>
					<p>Source file: ";
			output.Add(strTemp01);
			// The record and error counts come from the loaded input data.
			strTemp01=inputData.fullPathAndFilename()+"<br>";
			strTemp01=strTemp01+"Number of records successfully recorded: "+inputData.numRecords.ToString();
			strTemp01=strTemp01+@"<br>
				Number of rows in file without useful data: "+inputData.numErrors.ToString()+"<br>";
			output.Add(strTemp01);
			// The output file names are read from static fields on mainForm.
			strTemp01="This output html file: "+mainForm.htmlFilename;
			strTemp01+="<br>";
			output.Add(strTemp01);
			strTemp01="CSV file with MC simulation runs: "+mainForm.longFilename;
			strTemp01+="<br>";
			
			output.Add(strTemp01);
            
			// The observed counts use the same [time, space] indexing and headers as the tables
			// above; every cell gets the grey notsign class and is shown as a whole number.
			strTemp01 = @"
			<h3>Observed frequency table </h3>
			<table border=""1"" align=""center"" cellpadding=""2"" 
			cellspacing=""0"" bordercolor=""#999999"" bgcolor=""#FFFFFF"">";
			output.Add(strTemp01);
			strTemp01 = @"<tr>";
			output.Add(strTemp01);
			strTemp01 += @"
				<th scope=""col""><div align=""center""></div></th>";
			output.Add(strTemp01);

			for(int o=0;o<parameters.numberOfTimebands+2;o++)
			{   
				strTemp01=@"
					<th scope=""col""><div align=""center"">";
				intFrom = (parameters.timebandwidth * (o-1));
				intTo = (parameters.timebandwidth * o);
				if (parameters.timebandwidth > 1) 
				{
					strTemp02=">"+intFrom.ToString();
					strTemp02=strTemp02+" to "+intTo.ToString()+" days";
				}
				else 
				{
					strTemp02="Day "+intTo.ToString();
				}
				if (o==parameters.numberOfTimebands+1) 
				{
					intTo = (parameters.timebandwidth * (o-1));
					strTemp02=">"+intTo.ToString()+" days";
				}
				if (o==0) strTemp02="Same day";
				if ((parameters.timebandwidth == 1) && (o == 1)) strTemp02="Next day";
				strTemp01=strTemp01+strTemp02+@"</div></th>";
				output.Add(strTemp01);
			} 

			// Here p is an int row index, separate from the float p used inside the earlier table
			// loops.
			for(int p=0;p<parameters.numberOfBands+2;p++) 
			{   
				strTemp01 = @"<tr>";
				output.Add(strTemp01);
				strTemp01+=@"
					<th scope=""row""><div align=""center"">";

				if (p==0) strTemp02="Same location";
				if (p>0) 
				{
					intFrom = (parameters.bandwidth * (p-1));
					intTo = (parameters.bandwidth * p);
					strTemp02=">"+intFrom.ToString();
					strTemp02=strTemp02+" to "+intTo.ToString();
					if (intDistanceUnits == 1 ) strTemp02+=" feet";
					if (intDistanceUnits == 2 ) strTemp02+=" meters";
				}
				if (p==parameters.numberOfBands+1) 
				{
					intTo = parameters.bandwidth * (p-1);
					strTemp02="More than "+intTo.ToString();
					if (intDistanceUnits == 1 ) strTemp02+=" feet";
					if (intDistanceUnits == 2 ) strTemp02+=" meters";
				}
				strTemp01+=strTemp02;
				strTemp01+=@"</div></th>";
				output.Add(strTemp01);
				
				for(int q=0;q<parameters.numberOfTimebands+2;q++) 
				{
					if (p==0) 
					{
						strTemp01=@"
							<td scope=""row""><div align=""center"" ";
					}
					else 
					{
						strTemp01=@"
							<td scope=""row""><div align=""center"" ";
					}
						strTemp01+=@" class=""notsign"">";

					strTemp02 = observedTable[q, p].ToString("0");
					strTemp01=strTemp01+strTemp02+@"</div></th>";
					output.Add(strTemp01);
				}
				output.Add("</tr>");
			} 

			strTemp01="</table><p>";
			output.Add(strTemp01);

			// Knox median ratios use the same row and column layout as the tables above.
			strTemp01=@"
			<h3>Knox ratio median value </h3>
			<table border=""1"" align=""center"" cellpadding=""2"" 
			cellspacing=""0"" bordercolor=""#999999"" bgcolor=""#FFFFFF"">";
			output.Add(strTemp01);
			strTemp01 = @"<tr>";
			output.Add(strTemp01);
			strTemp01 += @"
				<th scope=""col""><div align=""center""></div></th>";
			output.Add(strTemp01);

			for(int r=0;r<parameters.numberOfTimebands+2;r++)
			{   
				strTemp01=@"
					<th scope=""col""><div align=""center"">";
				intFrom = (parameters.timebandwidth * (r-1));
				intTo = (parameters.timebandwidth * r);
				if (parameters.timebandwidth > 1) 
				{
					strTemp02=">"+intFrom.ToString();
					strTemp02=strTemp02+" to "+intTo.ToString()+" days";
				}
				else 
				{
					strTemp02="Day "+intTo.ToString();
				}
				if (r==parameters.numberOfTimebands+1) 
				{
					intTo = (parameters.timebandwidth * (r-1));
					strTemp02=">"+intTo.ToString()+" days";
				}
				if (r==0) strTemp02="Same day";
				if ((parameters.timebandwidth == 1) && (r == 1)) strTemp02="Next day";
				strTemp01=strTemp01+strTemp02+@"</div></th>";
				output.Add(strTemp01);
			} 

			for(int s=0;s<parameters.numberOfBands+2;s++) 
			{   
				strTemp01 = @"<tr>";
				output.Add(strTemp01);
				strTemp01+=@"
					<th scope=""row""><div align=""center"">";

				if (s==0) strTemp02="Same location";
				if (s>0) 
				{
					intFrom = (parameters.bandwidth * (s-1));
					intTo = (parameters.bandwidth * s);
					strTemp02=">"+intFrom.ToString();
					strTemp02=strTemp02+" to "+intTo.ToString();
					if (intDistanceUnits == 1 ) strTemp02+=" feet";
					if (intDistanceUnits == 2 ) strTemp02+=" meters";
				}
				if (s==parameters.numberOfBands+1) 
				{
					intTo = parameters.bandwidth * (s-1);
					strTemp02="More than "+intTo.ToString();
					if (intDistanceUnits == 1 ) strTemp02+=" feet";
					if (intDistanceUnits == 2 ) strTemp02+=" meters";
				}
				strTemp01+=strTemp02;
				strTemp01+=@"</div></th>";
				output.Add(strTemp01);
				
				for(int t=0;t<parameters.numberOfTimebands+2;t++) 
				{
					if (s==0) 
					{
						strTemp01=@"
							<td scope=""row""><div align=""center"" ";
					}
					else 
					{
						strTemp01=@"
							<td scope=""row""><div align=""center"" ";
					}
						// Infinite ratios are written as "inf"; all other values are shown with
						// three decimals through the "F03" format, and every cell is grey.
						float kmvalue = knoxMedian[t,s];
						if (float.IsInfinity(kmvalue)) 
						{
							strTemp01+=@" class=""notsign"">";
							strTemp02 = "inf";
							strTemp01=strTemp01+strTemp02+@"</div></th>";
						}
						else 
						{
							strTemp01+=@" class=""notsign"">";

							strTemp02 = kmvalue.ToString("F03");
							strTemp01=strTemp01+strTemp02+@"</div></th>";
						}
					output.Add(strTemp01);
				}
				output.Add("</tr>");
			} 

			strTemp01="</table><p>";
			output.Add(strTemp01);

            strTemp01 =@"<p>  </p>
                    <p>If you see NaN, this means 'Not a Number'. It is usually caused by an absense of event pairs 
                        in the observed frequency table. You can confirm that above.     </p>";
            output.Add(strTemp01);


			// The run time is measured from mainForm.timeAnalysisStarted to the moment this
			// section is built.
			strTemp01=@"<h3>Analysis details </h3>";
			strTemp01=strTemp01+"<p>Analysis date: "+DateTime.Now.ToLongDateString()+"<br>";
			strTemp01=strTemp01+"Analysis completed: "+DateTime.Now.ToShortTimeString()+"<br>";
			strTemp01+="Time for analysis to run: ";
			TimeSpan elapsed = DateTime.Now.Subtract(mainForm.timeAnalysisStarted);
			// Hours, Minutes and Seconds are the separate parts of the TimeSpan.
			strTemp01=strTemp01+elapsed.Hours.ToString()+" hours, "+elapsed.Minutes.ToString()+" minutes and ";
			strTemp01=strTemp01+elapsed.Seconds.ToString()+" seconds.";
			// Closes the details section and adds the fixed about text, ending with an open
			// sentence that the next fragment finishes.
			strTemp01+=@"</p>
				</p>
				</p>
				<h3>About near repeats</h3>
				<p>For program updates and further information on near repeat research, visit the <a href=""http://nearrepeat.example/near-repeat-analysis/"">Near repeat analysis project page at nearrepeat.example</a></p>
				<h3>About this program</h3> 
				<p>The development of this computer program was made possible through a grant from the Office of Research and Evaluation, National Institute of Justice (NIJ), Washington, DC., grant number 2006-IJ-CX-K006. The software was developed by Alex Morgan, of the Department of Criminal Justice at Example University, Springfield, however the BANUS group were instrumental in pioneering the approach (Sam Carter, Kim Baker, Lee Turner, Pat Evans, Robin Hayes, Chris Walker). For details of license requirements and other details, see <a href=""http://www.nearrepeat.example"">www.nearrepeat.example</a>. </p>
				<p>This file created by software version ";
			output.Add(strTemp01);
			// The version and date finish the "created by software version" sentence left open by
			// the previous fragment.
			strTemp01=mainForm.version.ToString()+" on ";
			strTemp01+=DateTime.Now.ToLongDateString();
            strTemp01 += ".";
            output.Add(strTemp01);
			// Closes the last paragraph, the body and the document.
			strTemp01=@"</p>
				<p>&nbsp;</p>
				</body>
				</html>
				";
			output.Add(strTemp01);

		} // near repeat


    } // class
} // namespace
