/*
 * Reads a comma-separated file of X,Y points, optionally with a date, into parallel ArrayLists and
 * tracks the bounding box and date range as it goes. loadDataFile clears the counters and lists,
 * then passes each line to the XY or XYD parser chosen by the format number. A line that fails to
 * parse is counted as an error and skipped. Each accepted XYD line stores its date twice, in d and
 * dt, so randomizeDateValue can shuffle dt while d keeps the observed order. The path helpers work
 * from the filename kept by the last loadDataFile call.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;

namespace nsLoadData
{
    public class nsLoadData
    {
        private string dataFilename;
        private int fileFormat;
        public int numRecords;
        public int numErrors;
        public float minX;
        public float maxX;
        public float minY;
        public float maxY;
        public DateTime minDate;
        public DateTime maxDate;

        /// <summary>
        /// x, y, d and dt hold boxed floats and DateTimes at matching indexes, so index i in each
        /// refers to the same accepted line until dt is shuffled.
        /// </summary>
        public ArrayList x = new ArrayList();
        public ArrayList y = new ArrayList();
        public ArrayList d = new ArrayList();
        public ArrayList dt = new ArrayList();

        public nsLoadData()
        {


        }
        /// <summary>
        /// Returns 0 when the file was read, 1 when it does not exist, and 2 when opening or
        /// reading throws. A format other than 1 or 2 reads every line but stores nothing.
        /// </summary>
        public int loadDataFile(string filename, int fFormat)
        {
            //--- store this data since we sometimes need to reference it later...
            dataFilename = filename;
            fileFormat = fFormat;

            //--- set all the data variables to zero initially. this code might look unnecessary now, but it makes the nsCompleteSpaceTimeNearRepeatAnalysis code so much cleaner and easier to write elsewhere since we don't have to worry about anything getting crufty. 
            numRecords = 0;
            numErrors = 0;
            x = new ArrayList();
            y = new ArrayList();
            d = new ArrayList();
            dt = new ArrayList();

            //--- check to see if the data file exists
            if (File.Exists(dataFilename) == false)
                return 1;

            //--- now read it line by line based upon text format XY or XYD for X,Y longitude, latitude  OR X,Y and Date for a set of dates.
            string line;
            StreamReader sr;
            try
            {
                sr = new StreamReader(dataFilename);
                while ((line = sr.ReadLine()) != null)
                {
                    switch (fileFormat)
                    {
                        case 1:
                            readATextLineXY(line);
                            break;
                        case 2:
                            readATextLineXYD(line);
                            break;
                    }
                }
                sr.Close();
            }
            catch
            {
                return 2;
            }
            return 0;
        }
        private void readATextLineXYD(string line)
        {
            float X;
            float Y;
            DateTime D;

            Regex r = new Regex(",");
            // Only the first two or three fields are used and any extra fields are ignored. A line
            // with too few fields raises an index error, which the catch below counts as a parse
            // error.
            string[] words = r.Split(line);

            try
            {
                X = Convert.ToSingle(words[0]);
                Y = Convert.ToSingle(words[1]);
                D = DateTime.Parse(words[2]);
            }
            catch
            {
                numErrors++;
                return;
            }
            try
            {
                x.Add(X);
                y.Add(Y);
                d.Add(D);
                dt.Add(D);
            }
            catch
            {
                numErrors++;
                return;
            }

            if (x.Count == 1)
            {
                minX = X;
                maxX = X;
                minY = Y;
                maxY = Y;
                minDate = D;
                maxDate = D;
            }
            else
            {
                //--- record bounding box...
                if (X < minX)
                    minX = X;

                if (X > maxX)
                    maxX = X;

                if (Y < minY)
                    minY = Y;

                if (Y > maxY)
                    maxY = Y;

                //--- record date extent
                if (D < minDate)
                    minDate = D;
                if (D > maxDate)
                    maxDate = D;

            }

            // numRecords counts only lines whose values were stored; rejected lines go to
            // numErrors instead.
            numRecords++;
        }
        public void randomizeDateValue(Random randomSeed)
        {
            if (numRecords == 0)
                return;

            // Each pass removes one element and reinserts it at a random index from 0 to
            // numRecords-1. After the removal the list is one shorter, so the top index appends to
            // the end. The count stays numRecords, and only dt is reordered.
            for (int i = 0; i < numRecords; i++)
            {
                Object obj = dt[i];
                dt.RemoveAt(i);
                dt.Insert(randomSeed.Next(numRecords), obj);
            }

            return;
        }
        private void readATextLineXY(string line)
        {
            float X;
            float Y;

            Regex r = new Regex(",");
            string[] words = r.Split(line);

            try
            {
                X = Convert.ToSingle(words[0]);
                Y = Convert.ToSingle(words[1]);
            }
            catch
            {
                numErrors++;
                return;
            }
            try
            {
                x.Add(X);
                y.Add(Y);
            }
            catch
            {
                numErrors++;
                return;
            }

            if (x.Count == 1)
            {
                minX = X;
                maxX = X;
                minY = Y;
                maxY = Y;
            }
            else
            {
                if (X < minX) 
                    minX = X;

                if (X > maxX)
                    maxX = X;

                if (Y < minY)
                    minY = Y;

                if (Y > maxY)
                    maxY = Y;
            }
            numRecords++;
        }       
        public string justFilename()
        {
            return (Path.GetFileName(dataFilename));
        }
        /// <summary>
        /// Returns the directory exactly as written in the filename, so it is empty for a bare
        /// filename. fullPathNoExtension and fullPathAndFilename resolve against the current
        /// directory first.
        /// </summary>
        public string pathToFile()
        {
            return (Path.GetDirectoryName(dataFilename));
        }
        /// <summary>
        /// Joins the directory and name with a backslash, so a file C:\data\cases.csv gives
        /// C:\data\cases.
        /// </summary>
        public string fullPathNoExtension()
        {
            //--- create a folder path without extension; used in file generation... 
            return (Path.GetDirectoryName(Path.GetFullPath(dataFilename)) + "\\" + Path.GetFileNameWithoutExtension(dataFilename));
        }
        public string fullPathAndFilename()
        {
            //--- return the full path including the filename... 
            return (Path.GetFullPath(dataFilename));
        }
    }     
}
