/*
 * Holds one achievement's id, step target and completion flag, saving the flag in PlayerPrefs
 * under nameAchievement; progress is the flag for one-step achievements, otherwise
 * Egg.GetCountBroken().
 */
using UnityEngine;

public class ClassAchi
{
    public string id;
    public int steps;
    public string nameAchievement;
    public int isMade=0;
    public ClassAchi(string id,int steps,string nameAchi="")
    {
        this.id = id;
        if(ClassFlags.IsKids)
        {
            this.id += "_kids";
        }
        this.steps = steps;
        this.nameAchievement = nameAchi;

        // GetInt returns 0 when the key was never saved.
        isMade = PlayerPrefs.GetInt(nameAchievement);
    }

    public void setMade()
    {
        PlayerPrefs.SetInt(nameAchievement, 1);
        isMade = 1;
    }

    public virtual int GetStepsMade()
    {
        if (steps == 1)
        {
            return isMade;
        }
        return Egg.GetCountBroken();
    }
}
