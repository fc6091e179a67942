/*
 * Lets a mouse click operate nearby scene objects. Each left-button press casts a ray from
 * Control.mainCamera through the cursor. A hit on an object tagged Interactive is routed by the
 * object's name, minus its last three characters, to the Touched method of the component type with
 * that name on the object. Only objects within 3 units of the camera respond.
 */
using UnityEngine;

[System.Serializable]
public class PCinteract : MonoBehaviour
{
    Ray ray;
    Ray ray2;
    RaycastHit hit;


    // Update is called once per frame
    public virtual void Update()
    {

        // GetMouseButtonDown is true only on the frame the button goes down, so holding the button
        // fires a single interaction.
        if (Input.GetMouseButtonDown(0))
        {
            interactWith();

        }

    }

    public virtual void interactWith()
    {
        ray = Control.mainCamera.ScreenPointToRay(Input.mousePosition);
        // The ray reaches only 3 units, and only the nearest collider along it is tested. An
        // untagged object in front therefore blocks an interactive one behind it.
        if (Physics.Raycast(ray, out hit, 3))
        {
            if (hit.transform.tag == "Interactive")
            {
                // The last three characters are dropped before comparing, so "CrystalBlue001"
                // trims to "CrystalBlue" and matches. A name shorter than three characters makes
                // Substring throw. The component is then fetched from the object found by its full
                // name.
                if (hit.transform.name.Substring(0, (hit.transform.name).Length - 3) == "CrystalBlue")
                {
                    CrystalBlue script = (CrystalBlue)GameObject.Find(hit.transform.name).GetComponent(typeof(CrystalBlue));
                    script.Touched();

                }

                // Every later check repeats this pattern for its own type. The checks are separate
                // ifs, but the names all differ, so at most one matches per click.
                if (hit.transform.name.Substring(0, (hit.transform.name).Length - 3) == "CrystalRed")
                {
					CrystalRed script = (CrystalRed)GameObject.Find(hit.transform.name).GetComponent(typeof(CrystalRed));
                    script.Touched();

                }


                if (hit.transform.name.Substring(0, (hit.transform.name).Length - 3) == "Water_PumpValve")
                {
					Water_PumpValve script = (Water_PumpValve)GameObject.Find(hit.transform.name).GetComponent(typeof(Water_PumpValve));
                    script.Touched();
                }
                if (hit.transform.name.Substring(0, (hit.transform.name).Length - 3) == "Water_WellValve")
                {
					Water_WellValve script = (Water_WellValve)GameObject.Find(hit.transform.name).GetComponent(typeof(Water_WellValve));
                    script.Touched();

                }
                if (hit.transform.name.Substring(0, (hit.transform.name).Length - 3) == "Water_PumpWindSwitch")
                {
					Water_PumpWindSwitch script = (Water_PumpWindSwitch)GameObject.Find(hit.transform.name).GetComponent(typeof(Water_PumpWindSwitch));
                    script.Touched();

                }

                if (hit.transform.name.Substring(0, (hit.transform.name).Length - 3) == "Querry_DrillButton")
                {
					Querry_DrillButton script = (Querry_DrillButton)GameObject.Find(hit.transform.name).GetComponent(typeof(Querry_DrillButton));
                    script.Touched();

                }
                if (hit.transform.name.Substring(0, (hit.transform.name).Length - 3) == "Querry_WalkWayButton")
                {
					Querry_WalkWayButton script = (Querry_WalkWayButton)GameObject.Find(hit.transform.name).GetComponent(typeof(Querry_WalkWayButton));
                    script.Touched();

                }

                if (hit.transform.name.Substring(0, (hit.transform.name).Length - 3) == "Orchard_valve")
                {
					Orchard_valve script = (Orchard_valve)GameObject.Find(hit.transform.name).GetComponent(typeof(Orchard_valve));
                    script.Touched();

                }

                if (hit.transform.name.Substring(0, (hit.transform.name).Length - 3) == "OrchardRoom_Rotator")
                {
					OrchardRoom_Rotator script = (OrchardRoom_Rotator)GameObject.Find(hit.transform.name).GetComponent(typeof(OrchardRoom_Rotator));
                    script.Touched();
                }
                // This check matches names such as "Ball001". A name of exactly "Ball" trims to
                // "B" and matches nothing.
                if (hit.transform.name.Substring(0, (hit.transform.name).Length - 3) == "Ball")
                {
					Ball script = (Ball)GameObject.Find(hit.transform.name).GetComponent(typeof(Ball));
                    script.Touched();

                }
                if (hit.transform.name.Substring(0, (hit.transform.name).Length - 3) == "TramCrystalEject")
                {
					TramCrystalEject script = (TramCrystalEject)GameObject.Find(hit.transform.name).GetComponent(typeof(TramCrystalEject));
                    script.Touched();

                }
                if (hit.transform.name.Substring(0, (hit.transform.name).Length - 3) == "TramArrow")
                {
					TramArrow script = (TramArrow)GameObject.Find(hit.transform.name).GetComponent(typeof(TramArrow));
                    script.Touched();

                }

                if (hit.transform.name.Substring(0, (hit.transform.name).Length - 3) == "Lake_Earth")
                {
                    Lake_Earth script = (Lake_Earth)GameObject.Find(hit.transform.name).GetComponent(typeof(Lake_Earth));
                    script.Touched();
                }

                // TramCall is the last type checked. A tagged object whose trimmed name matches
                // none of these types is clicked with no effect.
                if (hit.transform.name.Substring(0, (hit.transform.name).Length - 3) == "TramCall")
                {
                    TramCall script = (TramCall)GameObject.Find(hit.transform.name).GetComponent(typeof(TramCall));
                    script.Touched();
                }

            }
        }   
    }
}
