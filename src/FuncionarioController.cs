/*
 * Serves the list, create, edit and delete pages for funcionario records, with every action
 * working through the one contextVacina owned by the controller instance. Reads either eager-load
 * rows for the list or look one up by key, and writes go through Add, an Entry state change or
 * Remove, followed by SaveChangesAsync. A successful write redirects to Index. A form that fails
 * validation gets its dropdown lists rebuilt and is shown again with the posted values. The
 * context lives as long as the controller and is released in Dispose.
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
    public class FuncionarioController : Controller
    {
        /// <summary>
        /// Shared by all actions of this controller instance and released in Dispose.
        /// </summary>
        private contextVacina db = new contextVacina();

        // GET: Funcionario
        public async Task<ActionResult> Index()
        {
            // Include loads the related posto and usuario rows in the same query, so the view can
            // show them without further loads.
            var tb_funcionario = db.tb_funcionario.Include(t => t.tb_posto).Include(t => t.tb_usuario);
            return View(await tb_funcionario.ToListAsync());
        }

        // GET: Funcionario/Create
        public ActionResult Create()
        {
            // The ViewBag key matches the foreign key property, so the view's dropdown binds to
            // it; Id is the posted value and Nome the text shown.
            ViewBag.IdPosto = new SelectList(db.tb_posto, "Id", "Nome");
            ViewBag.IdUsuario = new SelectList(db.tb_usuario, "Id", "Login");
            return View();
        }

        // POST: Funcionario/Create
        // Para se proteger de mais ataques, ative as propriedades específicas a que você quer se conectar. Para 
        // obter mais detalhes, consulte https://go.microsoft.com/fwlink/?LinkId=317598.
        [HttpPost]
        [ValidateAntiForgeryToken]
        public async Task<ActionResult> Create([Bind(Include = "Id,Nome,DataNasc,CPF,IdPosto,IdUsuario")] tb_funcionario tb_funcionario)
        {
            // Only the fields listed in Bind reach the entity; anything else in the form is
            // ignored.
            if (ModelState.IsValid)
            {
                db.tb_funcionario.Add(tb_funcionario);
                await db.SaveChangesAsync();
                return RedirectToAction("Index");
            }

            // ViewBag keeps nothing from the earlier GET, so the lists are built again here;
            // passing the posted ids keeps the user's choices selected.
            ViewBag.IdPosto = new SelectList(db.tb_posto, "Id", "Nome", tb_funcionario.IdPosto);
            ViewBag.IdUsuario = new SelectList(db.tb_usuario, "Id", "Login", tb_funcionario.IdUsuario);
            return View(tb_funcionario);
        }

        // GET: Funcionario/Edit/5
        public async Task<ActionResult> Edit(int? id)
        {
            // A missing id returns 400, and an id with no matching row returns 404.
            if (id == null)
            {
                return new HttpStatusCodeResult(HttpStatusCode.BadRequest);
            }
            tb_funcionario tb_funcionario = await db.tb_funcionario.FindAsync(id);
            if (tb_funcionario == null)
            {
                return HttpNotFound();
            }
            ViewBag.IdPosto = new SelectList(db.tb_posto, "Id", "Nome", tb_funcionario.IdPosto);
            return View(tb_funcionario);
        }

        // POST: Funcionario/Edit/5
        // Para se proteger de mais ataques, ative as propriedades específicas a que você quer se conectar. Para 
        // obter mais detalhes, consulte https://go.microsoft.com/fwlink/?LinkId=317598.
        [HttpPost]
        [ValidateAntiForgeryToken]
        public async Task<ActionResult> Edit([Bind(Include = "Id,Nome,DataNasc,CPF,IdPosto,IdUsuario")] tb_funcionario tb_funcionario)
        {
            if (ModelState.IsValid)
            {
                // Marking the whole entity Modified writes every mapped column from the posted
                // values without reading the row first, so a field absent from the form is saved
                // with its default.
                db.Entry(tb_funcionario).State = EntityState.Modified;
                await db.SaveChangesAsync();
                return RedirectToAction("Index");
            }
            ViewBag.IdPosto = new SelectList(db.tb_posto, "Id", "Nome", tb_funcionario.IdPosto);
            return View(tb_funcionario);
        }

        // POST: Funcionario/Delete/5
        [HttpPost]
        [ValidateAntiForgeryToken]
        public async Task<ActionResult> Delete(int? id)
        {
            if (id == null)
            {
                return new HttpStatusCodeResult(HttpStatusCode.BadRequest);
            }
            tb_funcionario tb_funcionario = await db.tb_funcionario.FindAsync(id);
            if (tb_funcionario == null)
            {
                return HttpNotFound();
            }
            // Remove only marks the row; nothing is deleted until SaveChangesAsync runs.
            db.tb_funcionario.Remove(tb_funcionario);
            await db.SaveChangesAsync();
            return RedirectToAction("Index");
        }

        protected override void Dispose(bool disposing)
        {
            // The context is released only on an explicit Dispose call, not from a finalizer.
            if (disposing)
            {
                db.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
