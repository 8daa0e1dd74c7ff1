/*
 * A hero's id, star tier and name; JsonUtility fills these fields by their names.
 */
using System;
using Hero.Data;

namespace Hero.Models
{
    [Serializable]
    public class BaseHero
    {
        public HeroId HeroId;
        public int HeroStar;
        public string name;
    }
}
