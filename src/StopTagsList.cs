/*
 * Holds a list of tag strings plus four boolean switches named after hex tag codes, each starting
 * true.
 */
using System;
using System.Collections.Generic;

namespace CreateDicom
{
    public class StopTagsList
    {
        public List<String> Tags;
        public Boolean Tag7fe00010 = true;
        public Boolean Tagfffee000 = true;
        public Boolean Tag60xx3000 = true;
        public Boolean Tag00283006 = true; 

    }
}
