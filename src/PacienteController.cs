/*
 * Serves the list, create, edit and delete pages for paciente records, using the same flow as the
 * funcionario pages but with only the usuario relation. Every action uses the contextVacina held
 * by the controller, and each write is saved with SaveChangesAsync before redirecting to Index.
 * Invalid posts redisplay the form after the usuario dropdown is rebuilt. Delete accepts only an
 * anti-forgery-checked POST and answers 400 or 404 before touching the data.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Net;
using System.Web;
using System.Web.Mvc;
using WebApplication1.Models;

namespace WebApplication1.Controllers
{
    public class PacienteController : Controller
    {
        /// <summary>
        /// One context per controller instance, disposed together with it.
        /// </summary>
        private contextVacina db = new contextVacina();

        // GET: Paciente
        public async Task<ActionResult> Index()
        {
            // Eager-loads each patient's usuario so the list view can show the login.
            var tb_paciente = db.tb_paciente.Include(t => t.tb_usuario);
            return View(await tb_paciente.ToListAsync());
        }

        // GET: Paciente/Create
        public ActionResult Create()
        {
            // The list posts Id as the IdUsuario value and shows Login as the text.
            ViewBag.IdUsuario = new SelectList(db.tb_usuario, "Id", "Login");
            return View();
        }

        // POST: Paciente/Create
        // Para se proteger de mais ataques, ative as propriedades específicas a que você quer se conectar. Para 
        // obter mais detalhes, consulte https://go.microsoft.com/fwlink/?LinkId=317598.
        [HttpPost]
        [ValidateAntiForgeryToken]
        public async Task<ActionResult> Create([Bind(Include = "Id,Nome,DataNasc,Sexo,CPF,IdUsuario")] tb_paciente tb_paciente)
        {
            // Validation covers only the properties bound by the whitelist above.
            if (ModelState.IsValid)
            {
                db.tb_paciente.Add(tb_paciente);
                await db.SaveChangesAsync();
                return RedirectToAction("Index");
            }

            // The list is rebuilt on the failure path, preselecting the posted IdUsuario, because
            // ViewBag is empty on a POST.
            ViewBag.IdUsuario = new SelectList(db.tb_usuario, "Id", "Login", tb_paciente.IdUsuario);
            return View(tb_paciente);
        }

        // GET: Paciente/Edit/5
        public async Task<ActionResult> Edit(int? id)
        {
            // A null id means the route gave no key, so the request is rejected before any query
            // runs.
            if (id == null)
            {
                return new HttpStatusCodeResult(HttpStatusCode.BadRequest);
            }
            tb_paciente tb_paciente = await db.tb_paciente.FindAsync(id);
            if (tb_paciente == null)
            {
                return HttpNotFound();
            }
            // The stored IdUsuario is passed as the selected value so the dropdown opens on the
            // current link.
            ViewBag.IdUsuario = new SelectList(db.tb_usuario, "Id", "Login", tb_paciente.IdUsuario);
            return View(tb_paciente);
        }

        // POST: Paciente/Edit/5
        // Para se proteger de mais ataques, ative as propriedades específicas a que você quer se conectar. Para 
        // obter mais detalhes, consulte https://go.microsoft.com/fwlink/?LinkId=317598.
        [HttpPost]
        [ValidateAntiForgeryToken]
        public async Task<ActionResult> Edit([Bind(Include = "Id,Nome,DataNasc,Sexo,CPF,IdUsuario")] tb_paciente tb_paciente)
        {
            if (ModelState.IsValid)
            {
                // Attaching as Modified issues an UPDATE of all mapped columns for this Id; a row
                // with that Id must already exist for the save to change anything.
                db.Entry(tb_paciente).State = EntityState.Modified;
                await db.SaveChangesAsync();
                return RedirectToAction("Index");
            }
            ViewBag.IdUsuario = new SelectList(db.tb_usuario, "Id", "Login", tb_paciente.IdUsuario);
            return View(tb_paciente);
        }

        // POST: Paciente/Delete/5
        [HttpPost]
        [ValidateAntiForgeryToken]
        public async Task<ActionResult> Delete(int? id)
        {
            if (id == null)
            {
                return new HttpStatusCodeResult(HttpStatusCode.BadRequest);
            }
            tb_paciente tb_paciente = await db.tb_paciente.FindAsync(id);
            if (tb_paciente == null)
            {
                return HttpNotFound();
            }
            // The entity must be tracked, which FindAsync ensures, before Remove can mark it
            // deleted.
            db.tb_paciente.Remove(tb_paciente);
            await db.SaveChangesAsync();
            return RedirectToAction("Index");
        }

        protected override void Dispose(bool disposing)
        {
            // The base controller cleanup still runs whether or not the context is released here.
            if (disposing)
            {
                db.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
