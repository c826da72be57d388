/*
 * Drives the car setup screen, the choice of multiplayer mode, the language text table and the
 * menu changes after a race. Six part types, 1 to 6, are engine, turbo, gears, wheels, brake and
 * suspension; each maps to a level field on XML_DB.lis_CarData[XML_DB.g_nCarSel] and to one
 * button. The part methods scan XML_DB.g_lis_cardetail for entries whose nT is the part type and
 * whose nLv is that level. Choosing a mode takes two steps: a click stores a pending mode in
 * g_n_Go2_MultiMode, and Go2MultiMode later acts on it and clears it. Multi_Update and
 * Multi_Update_x poll stage and score values on each call, switch menus, and move each stage on so
 * that each change happens once.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using CodeStage;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Examples;
using iGUI;
using GoogleAds;

public partial class iGUICode_World : MonoBehaviour
{
    /// <summary>
    /// For part type _type, finds every detail entry at the car's currently selected level and
    /// passes each entry's price nP, cast to int, to CarDetail_check_money_amount. If several
    /// entries match, each one is checked in turn. Any _type outside 1 to 6 does nothing. Types map
    /// to buttons as 1 button91, 2 button92, 3 button93, 4 button96, 5 button97 and 6 button3.
    /// </summary>
    void CarDetail_Check_enough_money(int _type)
    {
        switch (_type)
        {
            case 1:
                // The level compared is the one selected now, not the next one up. For example,
                // with nSel_Engine at 2 only entries with nT 1 and nLv 2 are priced.
                for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
                {
                    if (XML_DB.g_lis_cardetail[i].nT == _type
                        && XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine)
                    {
                        CarDetail_check_money_amount((int)XML_DB.g_lis_cardetail[i].nP);
                    }
                }
                // Copying the hover background into the normal state keeps the button drawn as
                // highlighted after the pointer leaves. This method never restores the old
                // background.
                button91.style.normal.background = button91.style.onHover.background;
                break;
            case 2:
                for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
                {
                    if (XML_DB.g_lis_cardetail[i].nT == _type
                        && XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo)
                    {
                        CarDetail_check_money_amount((int)XML_DB.g_lis_cardetail[i].nP);
                    }
                }
                button92.style.normal.background = button92.style.onHover.background;
                break;
            case 3:
                // Here the highlight is set before the scan rather than after. The scan never
                // touches the button, so the order makes no difference.
                button93.style.normal.background = button93.style.onHover.background;
                for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
                {
                    if (XML_DB.g_lis_cardetail[i].nT == _type
                        && XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears)
                    {
                        CarDetail_check_money_amount((int)XML_DB.g_lis_cardetail[i].nP);
                    }
                }
                break;
            case 4:
                button96.style.normal.background = button96.style.onHover.background;
                for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
                {
                    if (XML_DB.g_lis_cardetail[i].nT == _type
                        && XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels)
                    {
                        CarDetail_check_money_amount((int)XML_DB.g_lis_cardetail[i].nP);
                    }
                }
                break;
            case 5:
                button97.style.normal.background = button97.style.onHover.background;
                for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
                {
                    if (XML_DB.g_lis_cardetail[i].nT == _type
                        && XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake)
                    {
                        CarDetail_check_money_amount((int)XML_DB.g_lis_cardetail[i].nP);
                    }
                }
                break;
            case 6:
                button3.style.normal.background = button3.style.onHover.background;
                for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
                {
                    if (XML_DB.g_lis_cardetail[i].nT == _type
                        && XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp)
                    {
                        CarDetail_check_money_amount((int)XML_DB.g_lis_cardetail[i].nP);
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Uses the same lookup as CarDetail_Check_enough_money, but sets nEnB to 0 on every entry that
    /// matches the part type and its selected level instead of checking a price.
    /// </summary>
    void CarDetail_Enable(int _type)
    {
        switch (_type)
        {
            case 1:
                for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
                {
                    if (XML_DB.g_lis_cardetail[i].nT == _type
                        && XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine)
                    {
                        XML_DB.g_lis_cardetail[i].nEnB = 0;
                    }
                }
                button91.style.normal.background = button91.style.onHover.background;
                break;
            case 2:
                for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
                {
                    if (XML_DB.g_lis_cardetail[i].nT == _type
                        && XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo)
                    {
                        XML_DB.g_lis_cardetail[i].nEnB = 0;
                    }
                }
                button92.style.normal.background = button92.style.onHover.background;
                break;
            case 3:
                button93.style.normal.background = button93.style.onHover.background;
                for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
                {
                    if (XML_DB.g_lis_cardetail[i].nT == _type
                        && XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears)
                    {
                        XML_DB.g_lis_cardetail[i].nEnB = 0;
                    }
                }
                break;
            case 4:
                button96.style.normal.background = button96.style.onHover.background;
                for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
                {
                    if (XML_DB.g_lis_cardetail[i].nT == _type
                        && XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels)
                    {
                        XML_DB.g_lis_cardetail[i].nEnB = 0;
                    }
                }
                break;
            case 5:
                button97.style.normal.background = button97.style.onHover.background;
                for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
                {
                    if (XML_DB.g_lis_cardetail[i].nT == _type
                        && XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake)
                    {
                        XML_DB.g_lis_cardetail[i].nEnB = 0;
                    }
                }
                break;
            case 6:
                button3.style.normal.background = button3.style.onHover.background;
                for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
                {
                    if (XML_DB.g_lis_cardetail[i].nT == _type
                        && XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp)
                    {
                        XML_DB.g_lis_cardetail[i].nEnB = 0;
                    }
                }
                break;
        }
        // Called after the switch, so the full redraw runs for every _type, including values with
        // no matching case.
        CarDetail_Display_FULL();
    }
    /// <summary>
    /// Moves the selected level of the part in g_n_Car_Detail_Sel one step down for _dir -1 or up
    /// for _dir 1, then clamps it to the range 0 to max-1. Any other _dir, such as the 0 the button
    /// handlers pass, leaves the level unchanged and only redraws.
    /// </summary>
    void CarDetail_Grade_Arrow(int _dir)
    {
        int _n_New_Level = 0;
        // The maximum is looked up once for g_n_Car_Detail_Sel, so it fits whichever part case
        // runs below.
        int _nMax_Level = XML_DB.Get_Max_CarDetail_Parts(g_n_Car_Detail_Sel);
        switch (g_n_Car_Detail_Sel)
        {
            case 1:
                if (_dir == -1)
                {
                    XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine--;
                    if (XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine < 0)
                    {
                        XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine = 0;
                    }
                }
                else if (_dir == 1)
                {
                    XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine++;
                    // The upper clamp uses max-1. For example, with a maximum of 5 and the engine
                    // at level 4, pressing up gives 5, which is pulled back to 4. Pressing down at
                    // level 0 gives -1, which the lower clamp resets to 0.
                    if (XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine >= _nMax_Level)
                    {
                        XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine = _nMax_Level - 1;
                    }
                }
                _n_New_Level = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine;
                break;
            case 2:
                if (_dir == -1)
                {
                    XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo--;
                    if (XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo < 0)
                    {
                        XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo = 0;
                    }
                }
                else if (_dir == 1)
                {
                    XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo++;
                    if (XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo >= _nMax_Level)
                    {
                        XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo = _nMax_Level - 1;
                    }
                }
                _n_New_Level = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo;
                break;
            case 3:
                if (_dir == -1)
                {
                    XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears--;
                    if (XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears < 0)
                    {
                        XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears = 0;
                    }
                }
                else if (_dir == 1)
                {
                    XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears++;
                    if (XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears >= _nMax_Level)
                    {
                        XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears = _nMax_Level - 1;
                    }
                }
                _n_New_Level = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears;
                break;
            case 4:
                if (_dir == -1)
                {
                    XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels--;
                    if (XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels < 0)
                    {
                        XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels = 0;
                    }
                }
                else if (_dir == 1)
                {
                    XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels++;
                    if (XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels >= _nMax_Level)
                    {
                        XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels = _nMax_Level - 1;
                    }
                }
                _n_New_Level = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels;
                break;
            case 5:
                if (_dir == -1)
                {
                    XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake--;
                    if (XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake < 0)
                    {
                        XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake = 0;
                    }
                }
                else if (_dir == 1)
                {
                    XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake++;
                    if (XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake >= _nMax_Level)
                    {
                        XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake = _nMax_Level - 1;
                    }
                }
                _n_New_Level = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake;
                break;
            case 6:
                if (_dir == -1)
                {
                    XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp--;
                    if (XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp < 0)
                    {
                        XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp = 0;
                    }
                }
                else if (_dir == 1)
                {
                    XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp++;
                    if (XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp >= _nMax_Level)
                    {
                        XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp = _nMax_Level - 1;
                    }
                }
                _n_New_Level = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp;
                break;
        }
        // Redraws the part named by g_n_Car_Detail_Sel, not a part chosen by _dir, so even a 0
        // step refreshes the view.
        CarDetail_Display_Update(g_n_Car_Detail_Sel);
    }

    /// <summary>
    /// Puts back the car's stored skin, which undoes any colour previewed through the colour
    /// images. The skin is skipped when nColor is -1. The view is then redrawn for index 0 and the
    /// selection is reset.
    /// </summary>
    public void button90_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);

        if (XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor != -1)
        {
            // Change_Car_Skin also records the colour in g_n_Cur_Sel_Car_Color, so this call
            // resets the previewed colour to the stored one.
            Change_Car_Skin(XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor);
        }
        CarDetail_Display_Update(0);
        CarDetail_Sel_Reset();
    }
    /// <summary>
    /// Each part button first redraws its part index, 1 here. It then calls
    /// CarDetail_Grade_Arrow(0), which changes no level but redraws the part in g_n_Car_Detail_Sel,
    /// and finally resets the selection.
    /// </summary>
    public void button91_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);

        CarDetail_Display_Update(1);
        CarDetail_Grade_Arrow(0);
        CarDetail_Sel_Reset();
    }
    public void button92_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);

        CarDetail_Display_Update(2);
        CarDetail_Grade_Arrow(0);
        CarDetail_Sel_Reset();
    }
    public void button93_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);

        CarDetail_Display_Update(3);
        CarDetail_Grade_Arrow(0);
        CarDetail_Sel_Reset();
    }
    public void button96_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);

        CarDetail_Display_Update(4);
        CarDetail_Grade_Arrow(0);
        CarDetail_Sel_Reset();
    }
    public void button97_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);

        CarDetail_Display_Update(5);
        CarDetail_Grade_Arrow(0);
        CarDetail_Sel_Reset();
    }
    public void button3_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);

        CarDetail_Display_Update(6);		
        CarDetail_Grade_Arrow(0);
        CarDetail_Sel_Reset();
    }

    /// <summary>
    /// Closes the part screens by resetting the selection, hiding containers 32, 33, 35 and 36, and
    /// showing container31. It reapplies the stored skin unless nColor is -1, then re-enables the
    /// labels and images of that view.
    /// </summary>
    public void button94_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        CarDetail_Sel_Reset();
        container32.setEnabled(false);
        container33.setEnabled(false);
        container35.setEnabled(false);
        container36.setEnabled(false);
        container31.setEnabled(true);
        if (XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor != -1)
        {
            Change_Car_Skin(XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor);
        }
        label48.setEnabled(true);
        label47.setEnabled(true);
        label41.setEnabled(true);
        image126.setEnabled(true);
        image1.setEnabled(true);
        label39.setEnabled(true);
        label5.setEnabled(true);

    }

    /// <summary>
    /// Records _nColor as the current colour, then finds the car object by a tag built from base
    /// string value 78 followed by the car index. For example, car index 3 gives that string with
    /// "3" appended. Skin_Change is called on every carSkin found on that object and its children.
    /// An active object must carry that tag, because the result of FindWithTag is used without a
    /// check.
    /// </summary>
    void Change_Car_Skin(int _nColor)
    {
        // This is set before the lookup, so it holds the previewed colour even when that colour
        // has not been saved to nColor.
        g_n_Cur_Sel_Car_Color = _nColor;

        string my = XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_nCarSel;
        GameObject target1 = GameObject.FindWithTag(my);
        carSkin[] cScripts1 = target1.GetComponentsInChildren<carSkin>();
        foreach (carSkin cScript in cScripts1)
        {
            cScript.Skin_Change(XML_DB.g_nCarSel, _nColor);
        }
    }
    /// <summary>
    /// Uses the same tag lookup as Change_Car_Skin, and shows missile launcher model _ModelID on
    /// every Shoot_Missile component under the car.
    /// </summary>
    void Change_Car_MLauncher(int _ModelID)
    {
        string my = XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_nCarSel;
        GameObject target1 = GameObject.FindWithTag(my);
        Shoot_Missile[] cScripts1 = target1.GetComponentsInChildren<Shoot_Missile>();
        foreach (Shoot_Missile cScript in cScripts1)
        {
            cScript.BodyShow(_ModelID);
        }
    }
    /// <summary>
    /// Uses the same tag lookup as Change_Car_Skin, and shows gun model _ModelID on every Shoot_Gun
    /// component under the car.
    /// </summary>
    void Change_Car_Gun(int _ModelID)
    {
        print("changing gun");
        string my = XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_nCarSel;
        GameObject target1 = GameObject.FindWithTag(my);
        Shoot_Gun[] cScripts1 = target1.GetComponentsInChildren<Shoot_Gun>();
        foreach (Shoot_Gun cScript in cScripts1)
        {
            cScript.BodyShow(_ModelID);
        }
    }
    /// <summary>
    /// Previews colour 0 on the car. Confirm button95 is enabled only when the preview differs from
    /// the stored nColor. For example, with 2 stored, clicking here previews 0, and because 0 is
    /// not 2 the button is enabled. If 0 is already stored, the button is disabled.
    /// </summary>
    public void image95_Click(iGUIImage caller)
    {
        Car_Color_Action(0);
        XML_DB.SndEffect_Play(0);
        Change_Car_Skin(0);
        if (XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor != 0)
        {
            button95.setEnabled(true);
        }
        else
        {
            button95.setEnabled(false);
        }
    }
    /// <summary>
    /// Works like image95_Click, but for colour 1.
    /// </summary>
    public void image96_Click(iGUIImage caller)
    {
        Car_Color_Action(0);
        XML_DB.SndEffect_Play(0);
        Change_Car_Skin(1);
        if (XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor != 1)
        {
            button95.setEnabled(true);
        }
        else
        {
            button95.setEnabled(false);
        }
    }
    /// <summary>
    /// Works like image95_Click, but for colour 2.
    /// </summary>
    public void image97_Click(iGUIImage caller)
    {
        Car_Color_Action(0);
        XML_DB.SndEffect_Play(0);
        Change_Car_Skin(2);
        if (XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor != 2)
        {
            button95.setEnabled(true);
        }
        else
        {
            button95.setEnabled(false);
        }
    }
    /// <summary>
    /// Works like image95_Click, but for colour 3.
    /// </summary>
    public void image100_Click(iGUIImage caller)
    {
        Car_Color_Action(0);
        XML_DB.SndEffect_Play(0);
        Change_Car_Skin(3);
        if (XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor != 3)
        {
            button95.setEnabled(true);
        }
        else
        {
            button95.setEnabled(false);
        }
    }

    public void button95_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);

        // The confirm path passes 1 to Car_Color_Action, where every preview click passes 0.
        Car_Color_Action(1);
    }

    /// <summary>
    /// Acts on a pending mode of 15, 20 or 25. It makes that mode's button active again, plays the
    /// click sound, stores the mode in XML_DB.g_GV_GameMode, swaps root1 for the other screen's
    /// root2 with menu "10", and resets NetCoreWork. Any other pending value, including 0, does
    /// nothing.
    /// </summary>
    void Go2MultiMode()
    {
        if (g_n_Go2_MultiMode == 15)
        {
            button112.passive = false;
            XML_DB.SndEffect_Play(0);
            // Clearing the pending mode inside each block means the later checks fail, so at most
            // one branch runs and the switch happens only once.
            g_n_Go2_MultiMode = 0;
            XML_DB.g_GV_GameMode = 15;
            iGUICode_pelsalia.root2.setEnabled(true);
            root1.setEnabled(false);
            iGUICode_pelsalia.g_str_Menu_Cur = "10";
            NetCoreWork.Reset();
        }
        if (g_n_Go2_MultiMode == 20)
        {
            button138.passive = false;
            XML_DB.SndEffect_Play(0);
            g_n_Go2_MultiMode = 0;
            XML_DB.g_GV_GameMode = 20;
            iGUICode_pelsalia.root2.setEnabled(true);
            root1.setEnabled(false);
            iGUICode_pelsalia.g_str_Menu_Cur = "10";
            NetCoreWork.Reset();
        }
        if (g_n_Go2_MultiMode == 25)
        {
            // The banner is hidden only for mode 25 and only on iOS.
            if (XML_DB.g_nSel_PlatformID == SELPID_iOS)
            {
                cdo_adv_work.Act_Hide_Banner();
            }

            button139.passive = false;
            XML_DB.SndEffect_Play(0);
            g_n_Go2_MultiMode = 0;
            XML_DB.g_GV_GameMode = 25;
            iGUICode_pelsalia.root2.setEnabled(true);
            root1.setEnabled(false);
            iGUICode_pelsalia.g_str_Menu_Cur = "10";
            NetCoreWork.Reset();
        }
    }

    /// <summary>
    /// The image and the button for one mode do the same thing. Pairs are image323/button112 for 15
    /// with menu "7.1", image325/button138 for 20 with "7.2", and image324/button139 for 25 with
    /// "7.3". Each marks its button passive and leaves the mode pending until Go2MultiMode clears
    /// it.
    /// </summary>
    public void image323_Click(iGUIImage caller)
    {
        button112.passive = true;
        g_n_Go2_MultiMode = 15;
        g_str_Menu_Cur = "7.1";
    }
    public void button112_ClickUp(iGUIButton caller)
    {
        button112.passive = true;
        g_n_Go2_MultiMode = 15;
        g_str_Menu_Cur = "7.1";
    }
    public void image325_Click(iGUIImage caller)
    {
        button138.passive = true;
        g_n_Go2_MultiMode = 20;
        g_str_Menu_Cur = "7.2";
    }
    public void button138_ClickUp(iGUIButton caller)
    {
        button138.passive = true;
        g_n_Go2_MultiMode = 20;
        g_str_Menu_Cur = "7.2";
    }
    public void image324_Click(iGUIImage caller)
    {
        button139.passive = true;
        g_n_Go2_MultiMode = 25;
        g_str_Menu_Cur = "7.3";
    }
    public void button139_ClickUp(iGUIButton caller)
    {
        button139.passive = true;
        g_n_Go2_MultiMode = 25;
        g_str_Menu_Cur = "7.3";
    }
    /// <summary>
    /// Rebuilds g_lis_Lang from the text asset at "xml/" + g_lang_table_name + XML_DB.g_str_Lang
    /// under Resources. Clearing the list first means a reload replaces the entries instead of
    /// adding to them. The asset must exist, because the result of Resources.Load is used without a
    /// check.
    /// </summary>
    void SQL_2_LANG()
    {
        g_lis_Lang.Clear();

        TextAsset bindata = Resources.Load("xml/" + g_lang_table_name + XML_DB.g_str_Lang, typeof(TextAsset)) as TextAsset;
        string data = bindata.ToString();
        XMLInStream iStream = new XMLInStream(data);
        // Each BTN entry becomes one clsLang, added in file order. The lookups below return the
        // first match, so an earlier entry hides any later duplicate with the same key.
        iStream.List("BTN", delegate(XMLInStream entryStream)
        {
            string strName;
            int _n_txt_SEQ;
            string _var;
            float _fDFS;
            string _txt;
            // Reads the entry's attributes in a chain, each one filling its out variable. TEXT
            // goes through XML_TO_STRING_ADD_LineBreak before it is stored.
            entryStream.Attribute("Name", out strName).Attribute("Var", out _var).Attribute("SEQ", out _n_txt_SEQ).Attribute("DFS", out _fDFS).Attribute("TEXT", out _txt);
            clsLang newItem = new clsLang();
            newItem.Name = strName;
            newItem.SEQ = _n_txt_SEQ;
            newItem.VAR = _var;
            newItem.fDFS = _fDFS;
            newItem.sTEXT = XML_TO_STRING_ADD_LineBreak(_txt);
            g_lis_Lang.Add(newItem);
        });
    }

    /// <summary>
    /// Scans the list for an entry whose VAR and SEQ both match. It works like Get_VAR_Text, but
    /// only reports whether such an entry exists.
    /// </summary>
    public bool CHK_VAR_Exist(string strVar, int nSeq)
    {
        for (int i = 0; i < g_lis_Lang.Count; i++)
        {
            if (g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the text of the first entry matching both VAR and SEQ, or the literal "none" when no
    /// entry matches.
    /// </summary>
    public string Get_VAR_Text(string strVar, int nSeq)
    {
        string allText = "none";
        for (int i = 0; i < g_lis_Lang.Count; i++)
        {
            if (g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq)
            {
                return g_lis_Lang[i].sTEXT;
            }
        }
        return allText;
    }
    /// <summary>
    /// Scales the stored distance-from-side value by the screen's aspect ratio relative to 1.777.
    /// For example, a 2048x1536 screen has an aspect of 1.333, which gives a factor of about 0.75,
    /// so an fDFS of 0.4 becomes about 0.30. At 1920x1080 the factor is about 1, so the value is
    /// almost unchanged.
    /// </summary>
    public float Get_VAR_DFS(string strVar, int nSeq)
    {
        float new_Dis_From_Side = 0.5f;
        float _fAspect = (float)Screen.width / (float)Screen.height;
        _fAspect = _fAspect / 1.777f;

        for (int i = 0; i < g_lis_Lang.Count; i++)
        {
            if (g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq)
            {
                return g_lis_Lang[i].fDFS * _fAspect;
            }
        }
        // When nothing matches, 0.5 is returned without the aspect scaling.
        return new_Dis_From_Side;
    }

    /// <summary>
    /// Same scan as Get_VAR_Text, but it matches on Name instead of VAR.
    /// </summary>
    public string XML_Get_ITEM_Text(string strName, int nSeq)
    {
        string allText = "none";
        for (int i = 0; i < g_lis_Lang.Count; i++)
        {
            if (g_lis_Lang[i].Name == strName && g_lis_Lang[i].SEQ == nSeq)
            {
                return g_lis_Lang[i].sTEXT;
            }
        }
        return allText;
    }



    /// <summary>
    /// Polls the network stage and result score. While container19 is enabled it returns at once,
    /// so every change below waits until that container closes. Stage 10 and stage 20 return to
    /// multiplayer menu "7", send this player's statistics, request an update and show the banner.
    /// A positive score shows the result screen instead.
    /// </summary>
    void Multi_Update()
    {
        if (container19.enabled)
        {
            return;
        }
        if (NetCoreWork.g_n_Stage == 10)
        {
            // Setting the stage to 1 stops this block from running again on the next call.
            NetCoreWork.g_n_Stage = 1;
            iGUICode_pelsalia.root2.setEnabled(true);
            container2.setEnabled(false);
            container6.setEnabled(true);
            iGUICode_pelsalia.container1.setEnabled(false);
            iGUICode_pelsalia.container3.setEnabled(true);
            root1.setEnabled(false);
            NetCoreWork.g_b_ReqUpdate = true;
            NetCoreWork.Send2All_MyStatistics();
            g_str_Menu_Cur = "7";
            cdo_adv_work.Act_Show_Banner();
        }

        // The score is handled before the stage 20 and stage 30 checks. Those checks require the
        // score to be 0, so a result is always shown before the return to the menu.
        if (NetCoreWork.g_Result_Score_Got > 0)
        {
            label2.label.text = NetCoreWork.g_Result_Score_Got.ToString();

            // Modes 15 and 20 share the local multiplayer records, and mode 25 uses the online
            // records. Any other mode leaves label52 and label3 as they were.
            if (XML_DB.g_GV_GameMode == 15 || XML_DB.g_GV_GameMode == 20)
            {
                label52.label.text = XML_DB.g_nRec_Daily_Score_Multi.ToString();
                label3.label.text = XML_DB.g_nRec_Acc_Score_Multi.ToString();
            }
            if (XML_DB.g_GV_GameMode == 25)
            {
                label52.label.text = XML_DB.g_nRec_Daily_Score_Online.ToString();
                label3.label.text = XML_DB.g_nRec_Acc_Score_Online.ToString();
            }
            

            container1.setEnabled(false);
            container2.setEnabled(false);
            container3.setEnabled(false);
            container4.setEnabled(false);
            container5.setEnabled(false);
            container6.setEnabled(false);
            container7.setEnabled(false);
            container8.setEnabled(false);
            container9.setEnabled(false);
            container10.setEnabled(false);
            container12.setEnabled(false);
            container15.setEnabled(false);

            if (XML_DB.g_GV_GameMode == 15)
            {
                g_str_Menu_Cur = "7.1.1";
            }
            else if (XML_DB.g_GV_GameMode == 20)
            {
                g_str_Menu_Cur = "7.2.1";
            }
            else if (XML_DB.g_GV_GameMode == 25)
            {
                g_str_Menu_Cur = "7.3.1";
            }

            if (XML_DB.g_GV_GameMode == 15 || XML_DB.g_GV_GameMode == 20)
            {
                // RankInputShow receives 15 for both mode 15 and mode 20.
                RankInputShow(15);
            }
            if (XML_DB.g_GV_GameMode == 25)
            {
                RankInputShow(25);
            }
            g_str_Menu_Pre = g_str_Menu_Cur;   // shown here; Menu_OnOff must not reopen it once closed
            // Clearing the score makes the result screen open once per result.
            NetCoreWork.g_Result_Score_Got = 0;
        }
        // container19 is checked again so that, if it has become enabled earlier in this call, the
        // return to menu "7" waits for a later call.
        if (NetCoreWork.g_n_Stage == 20 && NetCoreWork.g_Result_Score_Got == 0 && !container19.enabled)
        {
            NetCoreWork.g_n_Stage = 1;
            g_str_Menu_Cur = "7";
            container2.setEnabled(false);
            container6.setEnabled(true);
            iGUICode_pelsalia.root2.setEnabled(true);
            iGUICode_pelsalia.container1.setEnabled(false);
            iGUICode_pelsalia.container3.setEnabled(true);
            root1.setEnabled(false);
            NetCoreWork.Send2All_MyStatistics();
            NetCoreWork.g_b_ReqUpdate = true;
            cdo_adv_work.Act_Show_Banner();
        }
        // Unlike stages 10 and 20, stage 30 sets the stage back to 0, sends no statistics and does
        // not enable the other screen's container3.
        if (NetCoreWork.g_n_Stage == 30 && NetCoreWork.g_Result_Score_Got == 0 && !container19.enabled)
        {
            NetCoreWork.g_n_Stage = 0;
            g_str_Menu_Cur = "7";
            container2.setEnabled(false);
            container6.setEnabled(true);
            iGUICode_pelsalia.root2.setEnabled(true);
            iGUICode_pelsalia.container1.setEnabled(false);
            root1.setEnabled(false);
            NetCoreWork.g_b_ReqUpdate = true;
            cdo_adv_work.Act_Show_Banner();
        }

    }

    /// <summary>
    /// Follows the same polling pattern as Multi_Update, but on XML_DB.g_n_Stage_Game and
    /// XML_DB.g_Result_Score_Got. Stages 2, 5 and 12 each move one step on, to 3, 6 and 13, so each
    /// change runs once. A positive score always shows the local multiplayer records and
    /// RankInputShow(10). This version never sets g_str_Menu_Cur.
    /// </summary>
    void Multi_Update_x()
    {
        if (container19.enabled)
        {
            return;
        }
        if (XML_DB.g_n_Stage_Game == 2)
        {
            XML_DB.g_n_Stage_Game = 3;
            iGUICode_pelsalia.root2.setEnabled(true);
            container2.setEnabled(false);
            container6.setEnabled(true);
            root1.setEnabled(false);
            cdo_adv_work.Act_Show_Banner();
        }

        if (XML_DB.g_Result_Score_Got > 0)
        {
            label2.label.text = XML_DB.g_Result_Score_Got.ToString();
            label52.label.text = XML_DB.g_nRec_Daily_Score_Multi.ToString();
            label3.label.text = XML_DB.g_nRec_Acc_Score_Multi.ToString();

            container1.setEnabled(false);
            container2.setEnabled(false);
            container3.setEnabled(false);
            container4.setEnabled(false);
            container5.setEnabled(false);
            container6.setEnabled(false);
            container7.setEnabled(false);
            container8.setEnabled(false);
            container9.setEnabled(false);
            container10.setEnabled(false);
            container12.setEnabled(false);
            container15.setEnabled(false);

            RankInputShow(10);
            XML_DB.g_Result_Score_Got = 0;
        }
        // As in Multi_Update, this waits until the score has been shown and cleared and
        // container19 is closed.
        if (XML_DB.g_n_Stage_Game == 5 && XML_DB.g_Result_Score_Got == 0 && !container19.enabled)
        {
            XML_DB.g_n_Stage_Game = 6;
            container2.setEnabled(false);
            container6.setEnabled(true);
            iGUICode_pelsalia.root2.setEnabled(true);
            root1.setEnabled(false);
            cdo_adv_work.Act_Show_Banner();
        }
        if (XML_DB.g_n_Stage_Game == 12 && XML_DB.g_Result_Score_Got == 0 && !container19.enabled)
        {
            XML_DB.g_n_Stage_Game = 13;
            container2.setEnabled(false);
            container6.setEnabled(true);
            iGUICode_pelsalia.root2.setEnabled(true);
            root1.setEnabled(false);
            cdo_adv_work.Act_Show_Banner();
        }

    }
}
