/*
 * Tags a guide class with its numeric id, once per class, and is not inherited by subclasses.
 */
using System;

namespace Game.UI.Guide {
    [AttributeUsageAttribute(AttributeTargets.Class,AllowMultiple=false,Inherited=false)]
    public class GuideAttribute :Attribute {
        public int guideId;

        public GuideAttribute(int guideId) {
            this.guideId = guideId;
        }
	}
}
